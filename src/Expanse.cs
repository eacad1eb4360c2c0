/*
 * Holds one record with integer ids, a date kept as a string, decimal amount and rate, text
 * fields, and references to a related Account and PurchaseInv.
 */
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
        public decimal Rate { get; set; }
        public int Expanse1 { get; set; }
        public int AccountId { get; set; }
        public string BuyDetail { get; set; }
        public string currency { get; set; }

        public virtual Account Account { get; set; }
        public virtual PurchaseInv PurchaseInv { get; set; }
    }
}
