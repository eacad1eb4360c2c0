/*
 * Breakdown row that belongs to one DebitCredit through the non-nullable DebitCreditId and carries
 * its own debit, credit and reference.
 */
namespace Online
{
    public partial class DebitCreditDetail
    {
        public int Id { get; set; }
        public int DebitCreditId { get; set; }
        public int acdId { get; set; }
        public decimal Debit { get; set; }
        public decimal Credit { get; set; }
        public int resCurId { get; set; }
        public string Ref { get; set; }
    
        public virtual DebitCredit DebitCredit { get; set; }
    }
}
