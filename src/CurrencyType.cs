namespace Online
{
    public partial class CurrencyType
    {
    }
}
