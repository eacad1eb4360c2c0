/*
 * Ledger-entry entity holding debit and credit amounts, a voucher number, a rate and the ids of
 * the purchase, sale-invoice and stock rows it relates to. Its breakdown rows sit in
 * DebitCreditDetails. DataAccess.NextVoucherNo reads the highest VoucherNo across these rows to
 * number the next entry.
 */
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
        public string Status { get; set; }
        public System.DateTime Date { get; set; }
        public string Ref { get; set; }
        public byte[] Photo { get; set; }
        public string Desc { get; set; }
        public int acaId { get; set; }
        public decimal Credit { get; set; }
        public decimal Debit { get; set; }
        public string Type { get; set; }
        public string Description { get; set; }
        public string PlanNo { get; set; }
        public string EntryType { get; set; }
        public string EditBy { get; set; }
        public string Closed { get; set; }
        public int AccountId { get; set; }
        public string Currency { get; set; }
        public Nullable<int> expId { get; set; }
        public Nullable<int> transferId { get; set; }
        /// <summary>
        /// PurId, SaleInvId and StockId are non-nullable ints, so an entry with no such link
        /// carries 0. expId and transferId use null instead.
        /// </summary>
        public int PurId { get; set; }
        /// <summary>
        /// The next number is the highest existing VoucherNo plus one, so an empty ledger starts at
        /// 1 and 42 follows 41.
        /// </summary>
        public int VoucherNo { get; set; }
        public decimal Rate { get; set; }
        public int SaleInvId { get; set; }
        public int StockId { get; set; }
    
        public virtual Account Account { get; set; }
        public virtual ICollection<DebitCreditDetail> DebitCreditDetails { get; set; }
    }
}
