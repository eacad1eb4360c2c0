namespace Online
{
    public partial class StoreHouse
    {
    }
}
