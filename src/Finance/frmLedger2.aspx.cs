/*
 * Renders a ledger report in a DevExpress document viewer, picking the report by a "type" value
 * kept in session. Page_Init sets the data source's connection string. Page_Load shows the
 * signed-in user's project id and, on first load, fills the date, currency and account inputs from
 * session. The viewer's Load handler then copies those inputs into the chosen report's parameters
 * and builds the document.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DevExpress.XtraReports.UI;

namespace Online.Finance
{
    public partial class frmLedger2 : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // When the query string has no type, any type already stored in session stays in
            // place.
            if (Request.QueryString["type"] != null) Session["type"] = Request.QueryString["type"];

            if (HttpContext.Current.User.Identity.IsAuthenticated)
            {
                using (EDMSContainer context = new ConnectionStringProvider().GetTenantContext("on"))
                {
                    string userName = HttpContext.Current.User.Identity.Name;
                    // SingleOrDefault throws if several rows match; if none match, u is null and
                    // the next line throws.
                    uvw u = context.uvws.SingleOrDefault(p => p.unm.Equals(userName));
                    lblProjects.Text = u.ProjectId.ToString();
                }
            }
            if (!IsPostBack)
            {
                // The daily ledger report takes no account parameter, so the account picker is
                // hidden.
                if ((Session["type"] as string) == "DailyLed")
                    cmbAccount.Visible=false;
                // Convert.ToDateTime(null) gives DateTime.MinValue, but a missing currency makes
                // ToString throw, which skips the account line too.
                try
                {
                    
                    ASPxDateEdit1.Value = Convert.ToDateTime(Session["sDate"]);
                    ASPxDateEdit2.Value = Convert.ToDateTime(Session["eDate"]);
                    cmbUnit.Text = Session["currency"].ToString();
                    cmbAccount.Value = Convert.ToInt32(Session["id"]);
                }
                catch { }
            }
        }



        protected void Page_Init(object sender, EventArgs e)
        {
            SqlDataSource3.ConnectionString = ConnectionStringProvider.GetConnectionString();
        }

        protected void ASPxDocumentViewer1_DataBinding(object sender, EventArgs e)
        {

        }

        protected void ASPxDocumentViewer1_Load(object sender, EventArgs e)
        {
            string type = Session["type"] as string;
            // Any other type, or none, leaves the viewer without a report.
            if (type == "led")
            {
                XtraReport rpt = new XtraReport1();
                // With no account selected, no ledger is built.
                if (cmbAccount.Value != null)
                {
                    rpt.Parameters[0].Value = ASPxDateEdit1.Value;
                    rpt.Parameters[1].Value = cmbAccount.Value;
                    rpt.Parameters["parameter6"].Value = ASPxDateEdit2.Value;
                    rpt.Parameters["parameter1"].Value = cmbUnit.Text;
                    rpt.CreateDocument();
                    ASPxDocumentViewer1.Report = rpt;
                }
            }
            else if (type == "DailyLed")
            {
                XtraReport rpt = new XtraReportDailyLedger();
                // These parameters are set by position: start date, currency, end date.
                rpt.Parameters[0].Value = ASPxDateEdit1.Value;
                rpt.Parameters[1].Value = cmbUnit.Text;
                rpt.Parameters[2].Value = ASPxDateEdit2.Value;

                rpt.CreateDocument();
                ASPxDocumentViewer1.Report = rpt;
            }
        }
    }
}
