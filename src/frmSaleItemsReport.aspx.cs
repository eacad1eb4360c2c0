/*
 * Sets up the sale items report page: on first load the two date editors default to a one-day
 * range in Pakistan time, and the grid's data source gets its connection string during Init.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web;
using DevExpress.Data;

namespace Online
{
    public partial class frmSaleItemsReport : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                DateTime utcNow = DateTime.UtcNow;
                TimeZoneInfo pakistanZone = TimeZoneInfo.FindSystemTimeZoneById("Pakistan Standard Time");
                // Both ends use .Date, so the range runs from local midnight today to midnight
                // tomorrow, e.g. 00:00 on one day to 00:00 the next.
                ASPxDateEdit1.Value = TimeZoneInfo.ConvertTime(utcNow, pakistanZone).Date;
                ASPxDateEdit2.Value = TimeZoneInfo.ConvertTime(utcNow, pakistanZone).Date.AddDays(1);
            }
        }
        protected void Page_Init(object sender, EventArgs e)
        {
            SqlDataSource3.ConnectionString = ConnectionStringProvider.GetConnectionString();
        }
    }
}
