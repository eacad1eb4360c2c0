/*
 * Entity for one stock movement of a product between AccountId and AccountId1, with quantity,
 * price, rate, expense, status and a bill link. frmTransfor advances traQty on a source row and
 * records each move with transforId pointing back at that source.
 */
namespace Online
{
	using System;
	using System.Collections.Generic;
	
	public partial class transfor
	{
	   /// <summary>
	   /// Both collections start as empty HashSets, so a new row can take detail and expense items
	   /// at once.
	   /// </summary>
	   public transfor()
	   {
	       this.TransferDetails = new HashSet<TransferDetail>();
	       this.ExpanseDetails = new HashSet<ExpanseDetail>();
	   }

	   public int Id { get; set; }
	   public int ProductId { get; set; }
	   public int uvwId { get; set; }
	   public string unit { get; set; }
	   /// <summary>
	   /// Total quantity; frmTransfor accepts a move only while traQty plus the entered amount
	   /// stays at or below this value.
	   /// </summary>
	   public decimal Qty { get; set; }
	   public decimal expanse { get; set; }
	   public decimal rate { get; set; }
	   /// <summary>
	   /// Running amount already moved on from this row; a recorded move starts at 0.
	   /// </summary>
	   public int traQty { get; set; }
	   public decimal Price { get; set; }
	   public System.DateTime date { get; set; }
	   public string BuyDetail { get; set; }
	   public string status { get; set; }
	   public string expDetail { get; set; }
	   public int ProjectId { get; set; }
	   public int TransferBillId { get; set; }
	   /// <summary>
	   /// frmTransfor sets this to the source row's Id; it is nullable, so a row may have no
	   /// source.
	   /// </summary>
	   public Nullable<int> transforId { get; set; }
	   public int AccountId { get; set; }
	   public int AccountId1 { get; set; }
	
	   public virtual Account Account { get; set; }
	   public virtual Account Account1 { get; set; }
	   public virtual Product Product { get; set; }
	   public virtual Project Project { get; set; }
	   public virtual uvw uvw { get; set; }
	   public virtual ICollection<TransferDetail> TransferDetails { get; set; }
	   public virtual ICollection<ExpanseDetail> ExpanseDetails { get; set; }
	   public virtual TransferBill TransferBill { get; set; }
	}
}
