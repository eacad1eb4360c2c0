/*
 * Page class whose Page_Load is empty, so this code-behind adds no server-side logic.
 */
using DevExpress.Web;
using DevExpress.Web.Data;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Online.StockMgmt
{
    public partial class frmSaleNews : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
