/*
 * User entity. unm holds the login name and ptf the SHA1 hash that the login, registration and
 * change-password pages compare against, alongside role, permission flags and activity dates. Many
 * entity types carry a uvwId back to a user, so the constructor seeds eighteen reverse collections
 * empty, letting new children attach before saving. Project is its single reference, keyed by the
 * non-nullable ProjectId.
 */
namespace Online
{
    using System.Collections.Generic;
    
    public partial class uvw
    {
        public uvw()
        {
            this.Accounts = new HashSet<Account>();
            this.Categories = new HashSet<Category>();
            this.Couriers = new HashSet<Courier>();
            this.DebitCredits = new HashSet<DebitCredit>();
            this.Expanses = new HashSet<Expanse>();
            this.Items = new HashSet<Item>();
            this.PurchaseInvs = new HashSet<PurchaseInv>();
            this.SaleInvs = new HashSet<SaleInv>();
            this.StoreHouses = new HashSet<StoreHouse>();
            this.StoreHouseTransfers = new HashSet<StoreHouseTransfer>();
            this.transfors = new HashSet<transfor>();
            this.Units = new HashSet<Unit>();
            this.Products = new HashSet<Product>();
            this.ProductDetails = new HashSet<ProductDetail>();
            this.ExpanseDetails = new HashSet<ExpanseDetail>();
            this.SaleDetails = new HashSet<SaleDetail>();
            this.StockTransferHists = new HashSet<StockTransferHist>();
            this.TransferDetails = new HashSet<TransferDetail>();
        }
    
        public int Id { get; set; }
        public string unm { get; set; }
        /// <summary>
        /// Register and ChangePassword write FormsAuthentication SHA1 output here, and Login
        /// compares it by string equality, so a value stored in any other form cannot match a typed
        /// password.
        /// </summary>
        public string ptf { get; set; }
        public string nm { get; set; }
        public string lnm { get; set; }
        public string psw { get; set; }
        public string role { get; set; }
        /// <summary>
        /// Non-nullable bools default to false, so a row created by Register has all four flags
        /// off.
        /// </summary>
        public bool IspInv { get; set; }
        public bool IsChLedger { get; set; }
        public bool IsLedger { get; set; }
        public bool IsUndecorPrint { get; set; }
        /// <summary>
        /// Register sets no ProjectId, so its new rows carry 0 here and DateTime.MinValue in
        /// LastActive and Date.
        /// </summary>
        public int ProjectId { get; set; }
        public System.DateTime LastActive { get; set; }
        public System.DateTime Date { get; set; }
        public string Status { get; set; }
        public string UserType { get; set; }
    
        public virtual ICollection<Account> Accounts { get; set; }
        public virtual ICollection<Category> Categories { get; set; }
        public virtual ICollection<Courier> Couriers { get; set; }
        public virtual ICollection<DebitCredit> DebitCredits { get; set; }
        public virtual ICollection<Expanse> Expanses { get; set; }
        public virtual ICollection<Item> Items { get; set; }
        public virtual ICollection<PurchaseInv> PurchaseInvs { get; set; }
        public virtual ICollection<SaleInv> SaleInvs { get; set; }
        public virtual ICollection<StoreHouse> StoreHouses { get; set; }
        public virtual ICollection<StoreHouseTransfer> StoreHouseTransfers { get; set; }
        public virtual ICollection<transfor> transfors { get; set; }
        public virtual ICollection<Unit> Units { get; set; }
        public virtual ICollection<Product> Products { get; set; }
        public virtual ICollection<ProductDetail> ProductDetails { get; set; }
        public virtual ICollection<ExpanseDetail> ExpanseDetails { get; set; }
        public virtual ICollection<SaleDetail> SaleDetails { get; set; }
        public virtual ICollection<StockTransferHist> StockTransferHists { get; set; }
        public virtual ICollection<TransferDetail> TransferDetails { get; set; }
        public virtual Project Project { get; set; }
    }
}
