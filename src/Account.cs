/*
 * Ledger-account entity in the EDMSContainer model: its own columns plus navigation collections to
 * every document type that points at an account. The constructor gives each collection an empty
 * HashSet, so a new Account can have children added before it is saved. The virtual members let
 * Entity Framework substitute lazy-loading proxies.
 */
namespace Online
{
    using System;
    using System.Collections.Generic;
    
    public partial class Account
    {
        public Account()
        {
            // The PurchaseInvs/PurchaseInvs1 and SaleInvs/SaleInvs1 pairs exist because
            // PurchaseInv and SaleInv each hold two account references, Account through AccountId
            // and Account1 through AccountId1. Each collection in a pair follows a different one
            // of those keys.
            this.PurchaseInvs = new HashSet<PurchaseInv>();
            this.DebitCredits = new HashSet<DebitCredit>();
            this.transfors = new HashSet<transfor>();
            this.SaleInvs = new HashSet<SaleInv>();
            this.transfors1 = new HashSet<transfor>();
            this.Stocks = new HashSet<Stock>();
            this.TransferDetails = new HashSet<TransferDetail>();
            this.ExpanseDetails = new HashSet<ExpanseDetail>();
            this.OrderNoes = new HashSet<OrderNo>();
            this.PurchaseInvs1 = new HashSet<PurchaseInv>();
            this.SaleInvs1 = new HashSet<SaleInv>();
            this.Expanses = new HashSet<Expanse>();
            this.StockTransferHists = new HashSet<StockTransferHist>();
        }
    
        public int Id { get; set; }
        /// <summary>
        /// uvwId is a non-nullable int, so an Account always carries a value for its uvw link, 0
        /// until it is set.
        /// </summary>
        public int uvwId { get; set; }
        public System.DateTime Date { get; set; }
        public string Name { get; set; }
        public string CtcNo { get; set; }
        public string Address { get; set; }
        public string Desc { get; set; }
        public string Type { get; set; }
        /// <summary>
        /// Nullable, so a limit that was never entered reads as null rather than 0.
        /// </summary>
        public Nullable<int> Limit { get; set; }
        public string AccName { get; set; }
        public string Note { get; set; }
        /// <summary>
        /// Not nullable, so a new Account holds 0 until a balance is assigned.
        /// </summary>
        public decimal OpeningBalance { get; set; }
        public string Status { get; set; }
        public string Currency { get; set; }
        public string PCurrency { get; set; }
    
        public virtual ICollection<PurchaseInv> PurchaseInvs { get; set; }
        public virtual uvw uvw { get; set; }
        public virtual ICollection<DebitCredit> DebitCredits { get; set; }
        public virtual ICollection<transfor> transfors { get; set; }
        public virtual ICollection<SaleInv> SaleInvs { get; set; }
        public virtual ICollection<transfor> transfors1 { get; set; }
        public virtual ICollection<Stock> Stocks { get; set; }
        public virtual ICollection<TransferDetail> TransferDetails { get; set; }
        public virtual ICollection<ExpanseDetail> ExpanseDetails { get; set; }
        public virtual ICollection<OrderNo> OrderNoes { get; set; }
        public virtual ICollection<PurchaseInv> PurchaseInvs1 { get; set; }
        public virtual ICollection<SaleInv> SaleInvs1 { get; set; }
        public virtual ICollection<Expanse> Expanses { get; set; }
        public virtual ICollection<StockTransferHist> StockTransferHists { get; set; }
    }
}
