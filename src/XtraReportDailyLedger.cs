using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;

namespace Online
{
    /// <summary>
    /// Daily ledger of all accounts; parameters in order: start date, currency, end date.
    /// </summary>
    public class XtraReportDailyLedger : XtraReport
    {
        public XtraReportDailyLedger()
        {
            Parameters.Add(new Parameter { Name = "parameter1" });
            Parameters.Add(new Parameter { Name = "parameter2" });
            Parameters.Add(new Parameter { Name = "parameter3" });
        }
    }
}
