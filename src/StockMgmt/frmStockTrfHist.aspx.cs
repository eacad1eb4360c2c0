/*
 * Sets up the transfer history page. The first request defaults both date pickers to today, and
 * Page_Init gives SqlDataSource2 its connection string before controls bind.
 */
using DevExpress.Web;
using DevExpress.Web.Data;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Online.StockMgmt
{
    public partial class frmStockTrfHist : System.Web.UI.Page
    {

        protected void Page_Load(object sender, EventArgs e)
        {

            // Postbacks keep the dates the user picked.
            if (!IsPostBack)
            {
                ASPxDateEdit1.Value = DateTime.Now.Date;
                ASPxDateEdit2.Value = DateTime.Now.Date;
            }
        }

        protected void Page_Init(object sender, EventArgs e)
        {
            SqlDataSource2.ConnectionString = ConnectionStringProvider.GetConnectionString();
        }
    }
}
