/*
 * Sets a date range on first load, from today's date in Pakistan Standard Time to the next day,
 * and points SqlDataSource2 at the provider's connection string during Init.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web;

namespace Online
{
    public partial class frmPurchaseRecord : System.Web.UI.Page
    {
        
        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs only on the first request, so dates the user picks survive postbacks.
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
            SqlDataSource2.ConnectionString = ConnectionStringProvider.GetConnectionString();

        }

    }
}
