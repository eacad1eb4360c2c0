/*
 * Entity for an extra charge on a sale invoice, booked against an Account, with an integer
 * Expanse, a decimal Rate, currency text and an Amount.
 */
namespace Online
{
	public partial class SaleInveCharges
	{
	   public int Id { get; set; }
	   public int AccountId { get; set; }
	   public int Expanse { get; set; }
	   public decimal Rate { get; set; }
	   public string currency { get; set; }
	   public int SaleInvId { get; set; }
	   public string Detail { get; set; }
	   public string Title { get; set; }
	   public decimal Amount { get; set; }
	
	   public virtual Account Account { get; set; }
	   public virtual SaleInv SaleInv { get; set; }
	}
}
