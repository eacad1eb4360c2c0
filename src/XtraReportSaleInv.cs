using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;

namespace Online
{
    /// <summary>
    /// Sale invoice; its one parameter is the invoice's Id.
    /// </summary>
    public class XtraReportSaleInv : XtraReport
    {
        public XtraReportSaleInv()
        {
            Parameters.Add(new Parameter { Name = "parameter1" });
        }
    }
}
