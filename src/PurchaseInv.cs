/*
 * Purchase-invoice entity with header columns plus PurchaseInvDetails, ProductDetails and Expanses
 * collections, all seeded empty by the constructor. It references two accounts, Account through
 * AccountId and Account1 through AccountId1. Account mirrors these with its PurchaseInvs and
 * PurchaseInvs1 collections.
 */
namespace Online
{
    using System;
    using System.Collections.Generic;
    
    public partial class PurchaseInv
    {
        public PurchaseInv()
        {
            this.PurchaseInvDetails = new HashSet<PurchaseInvDetail>();
            this.ProductDetails = new HashSet<ProductDetail>();
            this.Expanses = new HashSet<Expanse>();
        }
    
        public int Id { get; set; }
        public int uvwId { get; set; }
        public System.DateTime Date { get; set; }
        public string InvNo { get; set; }
        public int acaId { get; set; }
        public decimal Total { get; set; }
        public int TranId { get; set; }
        public int StatusId { get; set; }
        public string InvRef { get; set; }
        public string Desc { get; set; }
        public Nullable<int> acbId { get; set; }
        public string ImgUrl { get; set; }
        public string ImgUrl1 { get; set; }
        public int AccountId { get; set; }
        public string Currency { get; set; }
        /// <summary>
        /// Rate is a short, so it holds only whole numbers from -32768 to 32767, whereas
        /// DebitCredit.Rate is a decimal.
        /// </summary>
        public short Rate { get; set; }
        public int AccountId1 { get; set; }
    
        public virtual Account Account { get; set; }
        public virtual ICollection<PurchaseInvDetail> PurchaseInvDetails { get; set; }
        public virtual Account Account1 { get; set; }
        public virtual ICollection<ProductDetail> ProductDetails { get; set; }
        public virtual ICollection<Expanse> Expanses { get; set; }
    }
}
