namespace Online
{
    public partial class OrderNoDetail
    {
    }
}
