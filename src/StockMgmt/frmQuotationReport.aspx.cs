/*
 * Lists quotation rows in a grid and opens the quotation report for one of them by storing the
 * row's key in session and redirecting.
 */
using DevExpress.Web;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;


using System.Data.SqlClient;
using System.Data.Entity;
using DevExpress.Web.Data;

namespace Online.StockMgmt
{
    public partial class frmQuotationReport : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            
        }
        protected void Page_Init(object sender, EventArgs e)
        {
            SqlDataSource2.ConnectionString = ConnectionStringProvider.GetConnectionString();

        }



        protected void btnDelete_Click(object sender, EventArgs e)
        {
            ASPxButton b = (ASPxButton)sender;
            int rowId = Convert.ToInt32(b.CommandArgument);

            // Stored as a boxed int, whereas frmQuotation stores the same QutId key as a string.
            Session["QutId"] = rowId;
            Response.Redirect("~/StockMgmt/XtraReportQuotation.aspx");
        }
    }
}
