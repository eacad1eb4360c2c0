using System;
using System.Web;

namespace Online
{
    public partial  class Expanse
    {

        public int Id { get; set; }
        public int PurchaseInvId { get; set; }
        public string Date { get; set; }
        public string Type { get; set; }
        public decimal Amount { get; set; }
        public string Detail { get; set; }
        public virtual PurchaseInv PurchaseInv { get; set; }
    }
}
