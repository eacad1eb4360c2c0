/*
 * Entity for one priced quantity of a product, tied to a purchase invoice by PurchaseInvId and
 * optionally to a transfor row by the nullable TransfId. frmTransfor.stockEntry fills one each
 * time it records stock.
 */
namespace Online
{
	using System;
	
	public partial class ProductDetail
	{
	   public int Id { get; set; }
	   public int uvwId { get; set; }
	   public int ProductId { get; set; }
	   public decimal PurchasePrice { get; set; }
	   public decimal SellPrice { get; set; }
	   public int Quantity { get; set; }
	   public int PurchaseInvId { get; set; }
	   public decimal Sell2 { get; set; }
	   public string BuyDetail { get; set; }
	   public decimal Total { get; set; }
	   public Nullable<int> TransfId { get; set; }
	
	   public virtual uvw uvw { get; set; }
	   public virtual Product Product { get; set; }
	   public virtual PurchaseInv PurchaseInv { get; set; }
	}
}
