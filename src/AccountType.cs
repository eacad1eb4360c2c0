/*
 * Entity row pairing an Id with a string Accounts column, exposed as EDMSContainer.AccountTypes.
 */
namespace Online
{
    public partial class AccountType
    {
        public int Id { get; set; }
        public string Accounts { get; set; }
    }
}
