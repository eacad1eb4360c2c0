using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;

namespace Online
{
    /// <summary>
    /// Sale invoice in the SSA layout; its one parameter is the invoice's Id.
    /// </summary>
    public class XtraReportSaleInvSSA : XtraReport
    {
        public XtraReportSaleInvSSA()
        {
            Parameters.Add(new Parameter { Name = "parameter1" });
        }

        public override void CreateDocument()
        {
            DataSource = XtraReportSaleInv.Invoice(Parameters[0].Value);
        }
    }
}
