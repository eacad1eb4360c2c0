/*
 * Sale line entity that ties together a sale invoice, a uvw row and a Stock row, with quantity,
 * purchase and sale prices, discount and total. addExpense is the only nullable amount.
 */
namespace Online
{
	using System;
	
	public partial class SaleDetail
	{
	   public int Id { get; set; }
	   public int SaleInvId { get; set; }
	   public int uvwId { get; set; }
	   public int Quantity { get; set; }
	   public decimal PurPrice { get; set; }
	   public decimal SalePrice { get; set; }
	   public decimal Discount { get; set; }
	   public string Description { get; set; }
	   public int StockId { get; set; }
	   public decimal Total { get; set; }
	   public Nullable<decimal> addExpense { get; set; }
	
	   public virtual SaleInv SaleInv { get; set; }
	   public virtual uvw uvw { get; set; }
	   public virtual Stock Stock { get; set; }
	}
}
