namespace Online
{
    using System;
    using System.Collections.Generic;
    
    public partial class DebitCredit
    {
        public DebitCredit()
        {
            this.DebitCreditDetails = new HashSet<DebitCreditDetail>();
        }
    
        public int Id { get; set; }
        public int uvwId { get; set; }
        public int Status { get; set; }
        public System.DateTime Date { get; set; }
        public string Ref { get; set; }
        public byte[] Photo { get; set; }
        public string Desc { get; set; }
        public int acaId { get; set; }
    
        public virtual Account Account { get; set; }
        public virtual ICollection<DebitCreditDetail> DebitCreditDetails { get; set; }
    }
}
