namespace Online
{
	using System;
	using System.Collections.Generic;
	
	public partial class uvw
	{
	   /// <summary>
	   /// Every collection starts empty so a new user has no null collections.
	   /// </summary>
	   public uvw()
	   {
	       this.Products = new HashSet<Product>();
	       this.ProductDetails = new HashSet<ProductDetail>();
	       this.ExpanseDetails = new HashSet<ExpanseDetail>();
	       this.PurchaseInvs = new HashSet<PurchaseInv>();
	       this.SaleDetails = new HashSet<SaleDetail>();
	       this.SaleInvs = new HashSet<SaleInv>();
	       this.DebitCredits = new HashSet<DebitCredit>();
	       this.StockTransferHists = new HashSet<StockTransferHist>();
	       this.transfors = new HashSet<transfor>();
	   }
	
	   public int Id { get; set; }
	   public string nm { get; set; }
	   public string lnm { get; set; }
	   /// <summary>
	   /// unm holds the login name; Page_Load matches it against Identity.Name to find the user and
	   /// their project.
	   /// </summary>
	   public string unm { get; set; }
	   public string psw { get; set; }
	   public string role { get; set; }
	   public bool IspInv { get; set; }
	   public bool IsChLedger { get; set; }
	   public bool IsLedger { get; set; }
	   public bool IsUndecorPrint { get; set; }
	   /// <summary>
	   /// Page_Load copies the user's project into lblProjects, and new stock rows read it from
	   /// there.
	   /// </summary>
	   public int ProjectId { get; set; }
	   public System.DateTime LastActive { get; set; }
	
	   public virtual ICollection<Product> Products { get; set; }
	   public virtual ICollection<ProductDetail> ProductDetails { get; set; }
	   public virtual ICollection<ExpanseDetail> ExpanseDetails { get; set; }
	   public virtual ICollection<PurchaseInv> PurchaseInvs { get; set; }
	   public virtual ICollection<SaleDetail> SaleDetails { get; set; }
	   public virtual ICollection<SaleInv> SaleInvs { get; set; }
	   public virtual ICollection<DebitCredit> DebitCredits { get; set; }
	   public virtual ICollection<StockTransferHist> StockTransferHists { get; set; }
	   public virtual ICollection<transfor> transfors { get; set; }
	   public virtual Project Project { get; set; }
	}
}
