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
        }
    
        public int Id { get; set; }
        public string unm { get; set; }
        public string ptf { get; set; }
    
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
    }
}
