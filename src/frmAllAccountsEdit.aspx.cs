/*
 * Code-behind that only gives SqlDataSource2 the shared connection string during Page_Init, so it
 * is set before later stages bind data.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Online
{
    public partial class frmAllAccountsEdit : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void Page_Init(object sender, EventArgs e)
        {
            SqlDataSource2.ConnectionString = ConnectionStringProvider.GetConnectionString();
        }
    }
}
