namespace Online
{
	using System;
	
	public partial class transfor
	{
	   public int Id { get; set; }
	   public int ProductId { get; set; }
	   public int uvwId { get; set; }
	   public string Unit { get; set; }
	   /// <summary>
	   /// Qty is a decimal while traQty is an int, so the click handler compares them as decimals.
	   /// </summary>
	   public decimal Qty { get; set; }
	   public decimal expanse { get; set; }
	   public decimal rate { get; set; }
	   public int traQty { get; set; }
	   public decimal Price { get; set; }
	   public System.DateTime date { get; set; }
	   public string BuyDetail { get; set; }
	   public string status { get; set; }
	   /// <summary>
	   /// Null on an original line; on rows made by a send or receive it holds the Id of the line
	   /// they came from.
	   /// </summary>
	   public Nullable<int> transforId { get; set; }
	   public int AccountId { get; set; }
	   public int AccountId1 { get; set; }
	
	   public virtual Account Account { get; set; }
	   public virtual Product Product { get; set; }
	   public virtual uvw uvw { get; set; }
	}
}
