/*
 * Lists accounts in a grid and opens a ledger for the chosen one. Each authenticated request
 * resolves the login name to userId. The grid binds to SqlDataSource1 on first load or when the
 * unit changes, and to SqlDataSource2 when the type changes. Focusing a row copies its CustId into
 * lblGridId. The second button handler passes that id, the unit text and a one-day date range
 * through Session to the ledger page.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;

using DevExpress.Web;

namespace Online
{
    public partial class frmAllAccounts : System.Web.UI.Page
    {
        /// <summary>
        /// Set only for authenticated users and otherwise left at 0.
        /// </summary>
        private int userId;

        protected ASPxPanel ASPxPanel1;
        protected SqlDataSource SqlDataSource3;
        protected ASPxComboBox cmbType;
        protected ASPxComboBox cmbUnit;
        protected ASPxButton ASPxButton1;
        protected ASPxLabel lblGridId;
        protected ASPxGridView ASPxGridView1;
        protected SqlDataSource SqlDataSource2;
        protected SqlDataSource SqlDataSource1;


        protected void Page_Load(object sender, EventArgs e)
        {
            if (HttpContext.Current.User.Identity.IsAuthenticated)
            {
                using (EDMSContainer context = new ConnectionStringProvider()
                            .GetTenantContext("on"))
                {
                    string userName = HttpContext.Current.User.Identity.Name;
                    // SingleOrDefault throws on more than one match. With no match, user is null
                    // and the next line throws.
                    uvw user = context.uvws.SingleOrDefault(p => p.unm.Equals(userName));
                    userId = user.Id;
                }
            }

            // Binds on first load only. On postbacks the grid is rebound only by the combo box
            // handlers.
            if (!IsPostBack)
            {
                ASPxGridView1.DataSource = SqlDataSource1;
                ASPxGridView1.DataBind();
            }
        }

        protected void Page_Init(object sender, EventArgs e)
        {
            SqlDataSource1.ConnectionString = ConnectionStringProvider.GetConnectionString();
            SqlDataSource3.ConnectionString = ConnectionStringProvider.GetConnectionString();
            SqlDataSource2.ConnectionString = ConnectionStringProvider.GetConnectionString();
        }

        protected void ASPxButton1_Click(object sender, EventArgs e)
        {

        }

        public int validate()
        {
            int status = 0;

           
            return status;
        }

        protected void ASPxGridView1_SelectionChanged(object sender, EventArgs e)
        {

            try
            {
                ASPxGridView gridView = (ASPxGridView)sender;
                // Reads CustId from the focused row. If that value is null, ToString throws, and
                // the empty catch leaves the label as it was.
                object selectedId = gridView.GetRowValues(gridView.FocusedRowIndex, "CustId");
                lblGridId.Text=selectedId.ToString();
            }
            catch
            {
            }
        }

        protected void cmbUnit_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A unit change always returns the grid to SqlDataSource1, undoing any switch made by
            // a type change.
            ASPxGridView1.DataSource = SqlDataSource1;
            ASPxGridView1.DataBind();
        }

        protected void cmbType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Switches the grid to the second data source.
            ASPxGridView1.DataSource = SqlDataSource2;
            ASPxGridView1.DataBind();
        }

        protected void ASPxButton1_Click1(object sender, EventArgs e)
        {



               // Gives the ledger a window from exactly 24 hours ago to now, for example yesterday
               // 10:00 to today 10:00.
               Session["sDate"] = DateTime.Now.AddDays(-1);
                        // Takes the id from the label that the focused row last filled.
                        Session["id"] = lblGridId.Value;
                        Session["eDate"] = DateTime.Now;
                        Session["currency"] = cmbUnit.Text;
                        Session["type"] = "led";

                        // The ledger page reads its inputs from these Session keys.
                        Response.Redirect("~/Finance/frmLedger2.aspx");
                   
        }
    }
}
