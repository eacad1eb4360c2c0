namespace Online
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    
    public partial class EDMSContainer : DbContext
    {
        public EDMSContainer()
            : base("name=EDMSContainer")
        {
        }
    
        public EDMSContainer(string connectionString)
        : base(connectionString)
        {
    
        }
    
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            throw new UnintentionalCodeFirstException();
        }
    
        public DbSet<Project> Projects { get; set; }
        public DbSet<uvw> uvws { get; set; }
        public DbSet<Account> Accounts1 { get; set; }
        public DbSet<Stock> Stocks { get; set; }
        public DbSet<Product> Products { get; set; }
        public DbSet<ProductDetail> ProductDetails { get; set; }
        public DbSet<PurchaseInv> PurchaseInvs { get; set; }
        public DbSet<SaleInv> SaleInvs { get; set; }
        public DbSet<SaleDetail> SaleDetails { get; set; }
        public DbSet<Expanse> Expanses { get; set; }
        public DbSet<DebitCredit> DebitCredits { get; set; }
        public DbSet<transfor> transfors { get; set; }
        public DbSet<TransferDetail> TransferDetails { get; set; }
        public DbSet<Online.AccountType> AccountTypes { get; set; }
        public DbSet<ExpanseDetail> ExpanseDetails { get; set; }
        public DbSet<OrderList> OrderLists { get; set; }
        public DbSet<OrderNo> OrderNoes { get; set; }
        public DbSet<SaleInveCharges> SaleInveCharges { get; set; }
        public DbSet<TransferBill> TransferBills { get; set; }
        public DbSet<StockTransferHist> StockTransferHists { get; set; }
        public DbSet<UI_Setting> UI_Settings { get; set; }
        public DbSet<Quotation> Quotations { get; set; }
    }
}
