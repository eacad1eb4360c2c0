namespace Online
{
    using System;
    using System.Collections.Generic;
    
    public partial class SaleInv
    {
        public SaleInv()
        {
            this.SaleInvDetails = new HashSet<SaleInvDetail>();
        }
    
        public int Id { get; set; }
        public int uvwId { get; set; }
        public System.DateTime Date { get; set; }
        public string InvNo { get; set; }
        public int acaId { get; set; }
        public int Status { get; set; }
        public Nullable<decimal> Total { get; set; }
        public int TranId { get; set; }
        public string Ref { get; set; }
        public string Desc { get; set; }
        public Nullable<int> acbId { get; set; }
    
        public virtual Account Account { get; set; }
        public virtual ICollection<SaleInvDetail> SaleInvDetails { get; set; }
        public virtual Account Account1 { get; set; }
    }
}
