/*
 * Lookup row pairing a PaymentCode with a display Name.
 */
namespace Online
{
    public partial class Payment
    {
        public int Id { get; set; }
        public string PaymentCode { get; set; }
        public string Name { get; set; }
    }
}
