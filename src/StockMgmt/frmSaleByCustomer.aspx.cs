/*
 * Sales listing filtered by customer and date range. Init gives both data sources their connection
 * string, and the first load presets the range to the current day.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using DevExpress.Web;

namespace Online.StockMgmt
{
    public partial class frmSaleByCustomer : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Runs only on the first request, so postbacks keep the user's dates. The dates
                // are computed from UTC, so the server's own zone does not matter, and the end is
                // the next local midnight, one day after the start.
                DateTime utc = DateTime.UtcNow;
                TimeZoneInfo pakistanZone = TimeZoneInfo.FindSystemTimeZoneById("Pakistan Standard Time");
                ASPxDateEdit1.Value = TimeZoneInfo.ConvertTime(utc, pakistanZone).Date;
                ASPxDateEdit2.Value = TimeZoneInfo.ConvertTime(utc, pakistanZone).Date.AddDays(1);
            }
         
        }
        protected void Page_Init(object sender, EventArgs e)
        {
            SqlDataSource3.ConnectionString = ConnectionStringProvider.GetConnectionString();
            SqlDataSource4.ConnectionString = ConnectionStringProvider.GetConnectionString();

        }
    }
}
