/*
 * Code-behind whose load, button-click and grid-selection handlers are all empty, so no control on
 * this page is set or changed from code here.
 */
using DevExpress.Data.Filtering;
using DevExpress.Export;
using DevExpress.Printing;
using DevExpress.XtraCharts;
using DevExpress.XtraCharts.Web;
using DevExpress.Web;
using DevExpress.XtraPrinting;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.SessionState;
using System.Web.Configuration;
using DevExpress.Utils;


namespace Online.StockMgmt
{
    public partial class frmOrderDetail : System.Web.UI.Page
    {
        
        protected void Page_Load(object sender, EventArgs e)
        {
            

        }

        protected void ASPxButton3_Click(object sender, EventArgs e)
        {

        }

        protected void ASPxGridView1_SelectionChanged(object sender, EventArgs e)
        {

        }
    }
}
