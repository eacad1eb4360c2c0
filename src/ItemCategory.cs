namespace Online
{
    public partial class ItemCategory
    {
    }
}
