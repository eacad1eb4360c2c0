/*
 * Entity holding order quantities, dates, status, location and an estimated price, linked to one
 * Product through ProductId and the Product navigation. The three DateTime fields are
 * non-nullable, so an unset one holds DateTime.MinValue.
 */
namespace Online
{
	using System;
	
	public partial class OrderList
	{
	   public int Id { get; set; }
	   public string Contractor { get; set; }
	   public int Qty { get; set; }
	   public System.DateTime Date { get; set; }
	   public System.DateTime DateEnded { get; set; }
	   public string Status { get; set; }
	   public string Location { get; set; }
	   public int ProductId { get; set; }
	   public System.DateTime DateReturn { get; set; }
	   public int type { get; set; }
	   public string Descrip { get; set; }
	   public int PriceEst { get; set; }
	   public int OrderNoId { get; set; }
	
	   public virtual Product Product { get; set; }
	}
}
