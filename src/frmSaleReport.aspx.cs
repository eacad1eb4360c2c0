/*
 * Backs the sales report page, with a master grid of invoices, a detail grid and a date range that
 * defaults to one day in Pakistan time. Focusing a master row stores its InvNoNew in lblGridId,
 * and the print button passes that value through Session["id"] to the invoice report page.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web;
using DevExpress.Data;
using DevExpress.XtraPrinting;

namespace Online
{
    public partial class frmSaleReport : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                DateTime utcNow = DateTime.UtcNow;
                TimeZoneInfo pakistanZone = TimeZoneInfo.FindSystemTimeZoneById("Pakistan Standard Time");
                ASPxDateEdit1.Value = TimeZoneInfo.ConvertTime(utcNow, pakistanZone).Date;
                ASPxDateEdit2.Value = TimeZoneInfo.ConvertTime(utcNow, pakistanZone).Date.AddDays(1);
            }
        }
        protected void Page_Init(object sender, EventArgs e)
        {
            SqlDataSource2.ConnectionString = ConnectionStringProvider.GetConnectionString();
            SqlDataSource3.ConnectionString = ConnectionStringProvider.GetConnectionString();
        }

        protected void ASPxGridView2_BeforePerformDataSelect(object sender, EventArgs e)
        {
            // Runs before the detail grid selects its rows and puts the master row's key into
            // Session["InvId"].
            Session["InvId"] = (sender as ASPxGridView).GetMasterRowKeyValue();
            try
            {
                // The result is discarded; the call only throws when the key is null, and that is
                // swallowed.
                Session["InvId"].ToString();
            }
            catch { }
        }

        protected void ASPxButton3_Click(object sender, EventArgs e)
        {
          {
                // lblGridId holds InvNoNew of the focused row, set by
                // ASPxGridView1_SelectionChanged.
                Session["id"] = lblGridId.Text;
            Response.Redirect("~/StockMgmt/XtraReportSaleInv1.aspx");
       
        }
        }

        protected void ASPxGridView1_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                ASPxGridView grid = (ASPxGridView)sender;
                Object obj = grid.GetRowValues(grid.FocusedRowIndex, new string[] { "InvNoNew" });
                // Convert.ToString turns a null value into an empty string instead of throwing.
                lblGridId.Text = Convert.ToString(obj);
            }
            catch { }
        }
    }
}
