/*
 * Shows a sale-invoice report in a DevExpress document viewer for a bill number taken from the
 * session or typed in. Each request first looks up the invoice id for the bill number and stores
 * it in Session["InvNo"]; fillReport then picks a report class from the first label of the host
 * name and passes that id as its first parameter.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using DevExpress.XtraReports;
using DevExpress.XtraReports.Web;
using DevExpress.XtraReports.UI;
using DevExpress.XtraReports.Parameters;
using DevExpress.Data.Filtering;
using DevExpress.Web;

namespace Online
{
    public partial class XtraReportSaleInv1 : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // A missing Session["id"] throws on ToString; the empty catch swallows this and leaves
            // the textbox as it was.
            if (!IsPostBack)
        {
            try { txtBillNo.Text = Session["id"].ToString(); }
            catch{}
        }

        // Page Load fires before the viewer's Load and the TextChanged handlers, so
        // Session["InvNo"] is up to date before fillReport reads it.
        InvProcess();
        }

        public void InvProcess()
        {
            if (txtBillNo.Text != "")
            {
                var invNo = txtBillNo.Text.Trim();
                using (var db = new ConnectionStringProvider().GetTenantContext("on"))
                {
                    // A bill number with no matching invoice stores 0.
                    int invId = db.SaleInvs.FirstOrDefault(p => p.InvNo == invNo)?.Id ?? 0;
                    Session["InvNo"] = invId;
                }
                        
            }
        }
        public void fillReport()
        {
            XtraReport Report;
            string host = HttpContext.Current.Request.Url.Host;
            string[] words = host.Split('.');
            // The first dot-separated label is the tenant; a host with no dots, such as localhost,
            // yields itself.
            string subdomain = words[0];
            
            string tenantId = subdomain.ToLower();

            if (tenantId == "accounts")
            {
                Report = new XtraReportSaleInv();
            }
            else if (tenantId == "harlow")
            {
                Report = new XtraReportSaleInv();
            }
            else if (tenantId == "brennick")
            {
                Report = new XtraReportSaleInvGarvivan();
            }
            else if (tenantId == "ssa")
            {
                Report = new XtraReportSaleInvSSA();
            }
            else if (tenantId == "localhost")
            {
                Report = new XtraReportSaleInvSSA();
            }
            else { throw new Exception("Unknown tenant or invalid subdomain"); }

            if (txtBillNo.Text != "")
            {

               // Takes the id that InvProcess stored earlier in this request.
               Report.Parameters[0].Value = Session["InvNo"];
                try
                {
                    // A failure while building the document is swallowed, and the viewer is still
                    // given the report.
                    Report.CreateDocument();
                }
                catch { }
                ASPxDocumentViewer2.Report = Report;



            }
        }

        protected void txtBillNo_TextChanged(object sender, EventArgs e)
        {
            fillReport();
        }

        protected void ASPxDocumentViewer2_Load(object sender, EventArgs e)
        {
            // On a postback that changes the text, fillReport runs twice.
            fillReport();

        }
       
    }
}
