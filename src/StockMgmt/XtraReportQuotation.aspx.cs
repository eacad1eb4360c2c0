using System;
using System.Data.SqlClient;
using DevExpress.XtraReports.UI;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using DevExpress.XtraCharts;
using DevExpress.Web;
using Online;


namespace Online.StockMgmt
{
    public class XtraReportQuotation1 : System.Web.UI.Page
    {
        protected DevExpress.Web.ASPxTextBox txtBillNo;
        protected DevExpress.XtraReports.Web.ASPxDocumentViewer ASPxDocumentViewer2;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Only on the first request is the bill number copied from the "QutId" session value;
            // if that value is missing, the exception is swallowed and the box stays empty.
            if (!IsPostBack)
            {
                try
                { txtBillNo.Text = Session["QutId"].ToString(); }
                catch { }
            }
        }

        public void fillReport()
        {

            DevExpress.XtraReports.UI.XtraReport report;

            string host = System.Web.HttpContext.Current.Request.Url.Host;
            // The first dot-separated label of the host picks the report, so "garvivan.a.b" gives
            // "garvivan" and a bare "localhost" stays "localhost".
            string[] words = host.Split(new Char[] { '.' }); 
            string subdomain = words[0];

            string tenantId = subdomain.ToLower();
            switch (tenantId)
            {
               case "accounts": report = new XtraReportSaleInv();  break;
                case "teltetra": report = new XtraReportSaleInv(); break;
                case "garvivan": report = new XtraReportSaleInvGarvivan(); break;
                case "ssa": report = new XtraReportSaleInv(); break;
                case "localhost": report = new XtraReportQuotation(); break;
                // Any other subdomain throws, so the viewer's load fails for it.
                default:
                    throw new System.Exception("Unknown tenant or invalid subdomain");


            }




            int billNo;
            // Empty or non-numeric text skips the report, and the viewer gets none.
            if (int.TryParse(txtBillNo.Text, out billNo))
            {


                // The bill number goes into the report's first parameter, set before
                // CreateDocument builds the pages.
                report.Parameters[0].Value = billNo;
                report.CreateDocument();
                ASPxDocumentViewer2.Report = report;
            }
        }

        protected void txtBillNo_TextChanged(object sender, EventArgs e)
        {
            fillReport();
        }

        /// <summary>
        /// The report is rebuilt on every viewer load as well as after each text change.
        /// </summary>
        protected void ASPxDocumentViewer2_Load(object sender, EventArgs e)
        {
            fillReport();
        }
    }
}
