namespace Online
{
	using System;
	
	public partial class StockTransferHist
	{
	   public int id { get; set; }
	   public int qty { get; set; }
	   public System.DateTime Date { get; set; }
	   public int fromAccId { get; set; }
	   public int toAccId { get; set; }
	   public string status { get; set; }
	   public int stockId { get; set; }
	   public int userId { get; set; }
	
	   public virtual uvw uvw { get; set; }
	   public virtual Stock Stock { get; set; }
	   public virtual Account Account { get; set; }
	}
}
