namespace Online
{
    /// <summary>
    /// Sale invoice in the Garvivan layout; its one parameter is the invoice's Id.
    /// </summary>
    public class XtraReportSaleInvGarvivan : XtraReportSaleInv
    {
    }
}
