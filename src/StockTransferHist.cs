/*
 * Entity recording a stock movement between the accounts fromAccId and toAccId, with qty and
 * SentQty counts, a status, a date, the acting user and the Stock row; ToStock is free text.
 */
namespace Online
{
	using System;
	
	public partial class StockTransferHist
	{
	   public int Id { get; set; }
	   public int qty { get; set; }
	   public System.DateTime Date { get; set; }
	   public int fromAccId { get; set; }
	   public int toAccId { get; set; }
	   public string status { get; set; }
	   public int StockId { get; set; }
	   public int userId { get; set; }
	   public int SentQty { get; set; }
	   public string ToStock { get; set; }
	
	   public virtual uvw uvw { get; set; }
	   public virtual Stock Stock { get; set; }
	   public virtual Account Account { get; set; }
	}
}
