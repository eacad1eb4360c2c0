/*
 * Page code-behind that sets SqlDataSource2's connection string during Page_Init, before any data
 * binding; its load handler does nothing.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Online.StockMgmt
{
    public partial class frmTransfExpDetail : System.Web.UI.Page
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
