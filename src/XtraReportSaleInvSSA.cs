namespace Online
{
    /// <summary>
    /// Sale invoice in the SSA layout; its one parameter is the invoice's Id.
    /// </summary>
    public class XtraReportSaleInvSSA : XtraReportSaleInv
    {
    }
}
