/*
 * Page code-behind whose only handler, Page_Load, does nothing, so it adds no server-side
 * behaviour.
 */
using DevExpress.Web;
using DevExpress.Web.ASPxTreeList;
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.Entity;
namespace Online.StockMgmt
{
    public partial class frmReceivedStock : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
    

    
    
}
