namespace Online
{
    public partial class Unit
    {
    }
}
