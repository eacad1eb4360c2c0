namespace Online
{
	using System.Collections.Generic;
	
	public partial class Account
	{
	   /// <summary>
	   /// Every collection starts empty. Accounts act as locations for stock and transfers as well
	   /// as ledger parties.
	   /// </summary>
	   public Account()
	   {
	       this.PurchaseInvs = new HashSet<PurchaseInv>();
	       this.Expanses = new HashSet<Expanse>();
	       this.SaleInvs = new HashSet<SaleInv>();
	       // SaleInvs1 is the second relation, the one through SaleInv.AccountId1.
	       this.SaleInvs1 = new HashSet<SaleInv>();
	       this.transfors = new HashSet<transfor>();
	       this.Stocks = new HashSet<Stock>();
	       this.StockTransferHists = new HashSet<StockTransferHist>();
	   }
	
	   public int Id { get; set; }
	   public string AccName { get; set; }
	   public string Note { get; set; }
	   public decimal OpeningBalance { get; set; }
	   public string Status { get; set; }
	   public string Currency { get; set; }
	   public string PCurrency { get; set; }
	
	   public virtual ICollection<PurchaseInv> PurchaseInvs { get; set; }
	   public virtual ICollection<Expanse> Expanses { get; set; }
	   public virtual ICollection<SaleInv> SaleInvs { get; set; }
	   public virtual ICollection<SaleInv> SaleInvs1 { get; set; }
	   public virtual ICollection<transfor> transfors { get; set; }
	   public virtual ICollection<Stock> Stocks { get; set; }
	   public virtual ICollection<StockTransferHist> StockTransferHists { get; set; }
	}
}
