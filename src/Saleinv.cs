/*
 * Sale-invoice entity with header columns and SaleInvDetails, SaleDetails and SaleInveCharges
 * collections, all seeded empty by the constructor. It holds two account references, Account
 * through AccountId and Account1 through AccountId1. Account mirrors these with its SaleInvs and
 * SaleInvs1 collections.
 */
namespace Online
{
    using System;
    using System.Collections.Generic;
    
    public partial class SaleInv
    {
        public SaleInv()
        {
            this.SaleInvDetails = new HashSet<SaleInvDetail>();
            this.SaleDetails = new HashSet<SaleDetail>();
            this.SaleInveCharges = new HashSet<SaleInveCharges>();
        }
    
        public int Id { get; set; }
        public int uvwId { get; set; }
        public System.DateTime Date { get; set; }
        /// <summary>
        /// InvNo is a string. DataAccess.NextInvoiceNo parses each one with int.TryParse, counting
        /// a non-number as 0, and returns the maximum plus one, so numbers 7, 12 and A-3 give 13
        /// next.
        /// </summary>
        public string InvNo { get; set; }
        public int acaId { get; set; }
        /// <summary>
        /// Status is a non-nullable int, so an unsaved invoice starts at 0, while Total is
        /// nullable.
        /// </summary>
        public int Status { get; set; }
        public Nullable<decimal> Total { get; set; }
        public int TranId { get; set; }
        public string Ref { get; set; }
        public string Desc { get; set; }
        public Nullable<int> acbId { get; set; }
        public string CustName { get; set; }
        public string Note { get; set; }
        public string OtherExpanse { get; set; }
        public int AccountId { get; set; }
        public int AccountId1 { get; set; }
        public Nullable<decimal> PrvDues { get; set; }
    
        public virtual Account Account { get; set; }
        public virtual ICollection<SaleInvDetail> SaleInvDetails { get; set; }
        public virtual Account Account1 { get; set; }
        public virtual ICollection<SaleDetail> SaleDetails { get; set; }
        public virtual uvw uvw { get; set; }
        public virtual ICollection<SaleInveCharges> SaleInveCharges { get; set; }
    }
}
