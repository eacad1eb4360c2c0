namespace Online
{
    using System;
    using System.Collections.Generic;
    
    public partial class PurchaseInv
    {
        public PurchaseInv()
        {
            this.PurchaseInvDetails = new HashSet<PurchaseInvDetail>();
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
    
        public virtual Account Account { get; set; }
        public virtual ICollection<PurchaseInvDetail> PurchaseInvDetails { get; set; }
        public virtual Account Account1 { get; set; }
    }
}
