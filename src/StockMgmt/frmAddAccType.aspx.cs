/*
 * Saves a new account type typed into the text box. When the button is clicked with non-empty
 * text, the handler adds an AccountType through the tenant context and then redirects back to this
 * page. Empty input only turns the field red.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;

using DevExpress.Web;

namespace Online.StockMgmt
{
    public partial class frmAddAccType : System.Web.UI.Page
    {
        protected ASPxPanel ASPxPanel1;
        protected ASPxLabel ASPxLabel5;
        protected ASPxTextBox txtProductUrdu;
        protected ASPxButton ASPxButton1;
        protected SqlDataSource SqlDataSource1;
        protected ASPxGridView ASPxGridView1;

        protected void Page_Load(object sender, EventArgs e)
        {
        }


        protected void Page_Init(object sender, EventArgs e)
        {
            // Set during Init so the data source has its connection string before any binding
            // later in the page lifecycle.
            SqlDataSource1.ConnectionString = ConnectionStringProvider.GetConnectionString();
        }

        protected void ASPxButton1_Click(object sender, EventArgs e)
        {
            // Only an exact empty string is rejected; whitespace-only text passes and is saved.
            if (txtProductUrdu.Text != "")
            {
                using (EDMSContainer context = new ConnectionStringProvider()
                            .GetTenantContext("on"))
                {
                    AccountType at = new AccountType();
                    at.Accounts = txtProductUrdu.Text;
                    context.AccountTypes.Add(at);
                    context.SaveChanges();
                    // Reloads the page as a fresh GET after the save, so refreshing the browser
                    // does not resubmit the form.
                    Response.Redirect("~/StockMgmt/frmAddAccType.aspx");
                }
            }
            else
            {
                // The red field is the only feedback, and nothing is written.
                txtProductUrdu.BackColor = System.Drawing.Color.LightCoral;

            }
        }
}
}
