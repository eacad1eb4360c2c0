/*
 * Holds an empty internal class with no members.
 */
namespace Online.StockMgmt
{
    class UISetting
    {
    }
}
