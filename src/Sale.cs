namespace Online
{
    public partial class Sale
    {
    }
}
