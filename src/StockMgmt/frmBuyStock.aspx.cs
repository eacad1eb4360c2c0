/*
 * Code-behind whose only work is pointing SqlDataSource1 and SqlDataSource2 at the shared
 * connection string in Page_Init, before later page stages can bind their data.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Online.StockMgmt
{
    public partial class frmBuyStock : System.Web.UI.Page
    {
       
       
                protected void Page_Load(object sender, EventArgs e)
            {
            }

            protected void Page_Init(object sender, EventArgs e)
            {
                SqlDataSource2.ConnectionString = ConnectionStringProvider.GetConnectionString();
                SqlDataSource1.ConnectionString = ConnectionStringProvider.GetConnectionString();
            }
        }
}
