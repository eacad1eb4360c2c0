namespace Online
{
    public partial class StoreHouseTransfer
    {
    }
}
