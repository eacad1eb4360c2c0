/*
 * Shows a master grid with a detail grid and a date range. The range runs from today's date in
 * Pakistan Standard Time to the next day, and each detail fetch first stores its master row's key
 * in session.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web;
namespace Online.StockMgmt
{
    public partial class frmPurcTransDetail : System.Web.UI.Page
    {


        protected void Page_Load(object sender, EventArgs e)
        {

            // The dates are set only on the first request, so dates the user picks survive
            // postbacks.
            if (!IsPostBack)
            {
               

                DateTime utcTime = DateTime.UtcNow;
                TimeZoneInfo pakistanZone = TimeZoneInfo.FindSystemTimeZoneById("Pakistan Standard Time");
                DateTime pakistanTime = TimeZoneInfo.ConvertTime(utcTime, pakistanZone).Date;
                ASPxDateEdit1.Value = pakistanTime;

                ASPxDateEdit2.Value = pakistanTime.AddDays(1);

            }
        


        }


        protected void Page_Init(Object sender, EventArgs e)
        {
            SqlDataSource1.ConnectionString = ConnectionStringProvider.GetConnectionString();
            SqlDataSource2.ConnectionString = ConnectionStringProvider.GetConnectionString();
        }

        protected void ASPxGridView3_BeforePerformDataSelect(object sender, EventArgs e)
        {

            // This runs before the detail grid selects its rows, so the key in session matches the
            // master row being expanded.
            Session["transferId"] = (sender as ASPxGridView).GetMasterRowKeyValue();

            try
            {
                 Session["transferId"].ToString();

            }
            catch
            {
            }

        }
    }
}
