namespace Online
{
    public partial class OrderStatus
    {
    }
}
