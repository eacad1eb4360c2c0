using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;

namespace Online
{
    /// <summary>
    /// Account ledger; parameters in order: start date, account, end date (parameter6), currency (parameter1).
    /// </summary>
    public class XtraReport1 : XtraReport
    {
        public XtraReport1()
        {
            Parameters.Add(new Parameter { Name = "parameter4" });
            Parameters.Add(new Parameter { Name = "parameter5" });
            Parameters.Add(new Parameter { Name = "parameter6" });
            Parameters.Add(new Parameter { Name = "parameter1" });
        }
    }
}
