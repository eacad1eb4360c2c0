/*
 * Database-first Entity Framework context over the EDMS model, where each DbSet exposes one entity
 * type and queries and SaveChanges run through an instance. ChangePassword, Login and Register
 * build it through ConnectionStringProvider.GetTenantContext. That call passes an entity
 * connection string naming the tenant's database and the embedded model metadata. An instance
 * holds a database connection, so those pages wrap it in using.
 */
namespace Online
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    
    public partial class EDMSContainer : DbContext
    {
        /// <summary>
        /// Reads the connection string named EDMSContainer from configuration, which bypasses the
        /// host-based tenant choice.
        /// </summary>
        public EDMSContainer()
            : base("name=EDMSContainer")
        {
        }
    
        /// <summary>
        /// Accepts either a name=... form or a full entity connection string, and GetTenantContext
        /// passes the latter.
        /// </summary>
        public EDMSContainer(string nameOrConnectionString)
            : base(nameOrConnectionString)
        {
        }
    
        /// <summary>
        /// Entity Framework calls this only when it would build the model from code, for example
        /// when given a plain provider connection string with no metadata. Throwing here forces the
        /// model to come from the EDMS metadata alone.
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            throw new UnintentionalCodeFirstException();
        }
    
        public DbSet<Account> Accounts { get; set; }
        public DbSet<AccountType> AccountTypes { get; set; }
        public DbSet<Category> Categories { get; set; }
        public DbSet<Courier> Couriers { get; set; }
        public DbSet<CourierPayment> CourierPayments { get; set; }
        public DbSet<Currency> Currencies { get; set; }
        public DbSet<CurrencyType> CurrencyTypes { get; set; }
        public DbSet<DebitCredit> DebitCredits { get; set; }
        public DbSet<DebitCreditDetail> DebitCreditDetails { get; set; }
        public DbSet<Expanse> Expanses { get; set; }
        public DbSet<ExpanseDetail> ExpanseDetails { get; set; }
        public DbSet<Item> Items { get; set; }
        public DbSet<ItemCategory> ItemCategories { get; set; }
        public DbSet<ItemImage> ItemImages { get; set; }
        public DbSet<OrderNo> OrderNoes { get; set; }
        public DbSet<OrderNoDetail> OrderNoDetails { get; set; }
        public DbSet<OrderStatus> OrderStatus { get; set; }
        public DbSet<PurchaseInv> PurchaseInvs { get; set; }
        public DbSet<PurchaseInvDetail> PurchaseInvDetails { get; set; }
        public DbSet<SaleInv> SaleInvs { get; set; }
        public DbSet<SaleInvDetail> SaleInvDetails { get; set; }
        public DbSet<SaleOrd> SaleOrds { get; set; }
        public DbSet<Sale> Sales { get; set; }
        public DbSet<Stock> Stocks { get; set; }
        public DbSet<StoreHouse> StoreHouses { get; set; }
        public DbSet<StoreHouseTransfer> StoreHouseTransfers { get; set; }
        public DbSet<TransferDetail> TransferDetails { get; set; }
        public DbSet<transfor> transfors { get; set; }
        public DbSet<Unit> Units { get; set; }
        /// <summary>
        /// These are the rows that the login, registration and change-password pages match by unm
        /// and ptf.
        /// </summary>
        public DbSet<uvw> uvws { get; set; }
        public DbSet<Project> Projects { get; set; }
        /// <summary>
        /// Accounts1 exposes the same Account type as Accounts.
        /// </summary>
        public DbSet<Account> Accounts1 { get; set; }
        public DbSet<Product> Products { get; set; }
        public DbSet<ProductDetail> ProductDetails { get; set; }
        public DbSet<SaleDetail> SaleDetails { get; set; }
        public DbSet<OrderList> OrderLists { get; set; }
        public DbSet<SaleInveCharges> SaleInveCharges { get; set; }
        public DbSet<TransferBill> TransferBills { get; set; }
        public DbSet<StockTransferHist> StockTransferHists { get; set; }
        public DbSet<UI_Setting> UI_Settings { get; set; }
        public DbSet<Quotation> Quotations { get; set; }
    }
}
