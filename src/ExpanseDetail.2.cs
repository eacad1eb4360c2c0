namespace Online
{
	using System;
	
	public partial class ExpanseDetail
	{
	   public int Id { get; set; }
	   public int Expanse { get; set; }
	   public decimal Rate { get; set; }
	   public System.DateTime Date { get; set; }
	   public string Detail { get; set; }
	   /// <summary>
	   /// Total is not set in expanseEntry, yet the transfer and stock code sum it; its value is
	   /// expected to come from the database.
	   /// </summary>
	   public decimal Total { get; set; }
	   public string currency { get; set; }
	   public int AccountId { get; set; }
	   public Nullable<int> transforId { get; set; }
	   public int uvwId { get; set; }
	}
}
