using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;

namespace Online
{
    /// <summary>
    /// Quotation; its one parameter is the quotation number.
    /// </summary>
    public class XtraReportQuotation : XtraReport
    {
        public XtraReportQuotation()
        {
            Parameters.Add(new Parameter { Name = "parameter1" });
        }
    }
}
