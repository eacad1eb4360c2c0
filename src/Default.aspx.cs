/*
 * Fills a gauge, colors grid rows and sets a chart's date range for signed-in users. On each
 * request from an authenticated user, fill works out sales in the last 30 days as a percentage of
 * the best calendar month's sales and writes it to ASPxGaugeControl1. The date-range combo box
 * drives dateAttach, which turns the chosen label into start and end times, stores them in Session
 * under sDate and eDate, and rebinds WebChartControl13. Page_Init points the SqlDataSource
 * controls at the shared connection string before anything binds.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web;
using DevExpress.Charts;
using Online.StockMgmt;

namespace Online
{
    public partial class _Default : System.Web.UI.Page
    {

        protected void Page_Load(object sender, EventArgs e)
        {
            if (HttpContext.Current.User.Identity.IsAuthenticated)
            {

                using (var db = new ConnectionStringProvider().GetTenantContext("on"))
                {
                    var userName = HttpContext.Current.User.Identity.Name;

                    uvw uvw = db.uvws.SingleOrDefault(p => p.unm.Equals(userName));

                    fill();

                }


            }

            if (!IsPostBack)
            {
                if (!IsPostBack)
                {
                    // Defaults are applied only on the first load, so postbacks keep the user's
                    // choices; both are picked by position, so reordering the items changes which
                    // range is the default.
                    cmbDateRange.SelectedIndex = 4;

                    ASPxComboBox1.SelectedIndex = 1;



                }



            }

        }



        /// <summary>
        /// Each time ASPxComboBox1 binds its items, its selection is reset to index 1 and the
        /// Session date range is recomputed.
        /// </summary>
        protected void ASPxComboBox1_DataBound(object sender, EventArgs e)
        {
            ASPxComboBox1.SelectedIndex = 1;
            dateAttach();
        }

        /// <summary>
        /// Assigned in Init, which runs before Load and before the data sources bind.
        /// </summary>
        protected void Page_Init(object sender, EventArgs e)
        {

            SqlDataSource1.ConnectionString = ConnectionStringProvider.GetConnectionString(); ;
            SqlDataSource2.ConnectionString = ConnectionStringProvider.GetConnectionString(); ;
            SqlDataSource3.ConnectionString = ConnectionStringProvider.GetConnectionString(); ;
            SqlDataSource4.ConnectionString = ConnectionStringProvider.GetConnectionString(); ;
            SqlDataSource5.ConnectionString = ConnectionStringProvider.GetConnectionString(); ;
            SqlDataSource6.ConnectionString = ConnectionStringProvider.GetConnectionString(); ;
            SqlDataSource9.ConnectionString = ConnectionStringProvider.GetConnectionString(); ;

        }



        protected void ASPxGridView1_HtmlRowPrepared(object sender, ASPxGridViewTableRowEventArgs e)
        {

            if (e.RowType == DevExpress.Web.GridViewRowType.Data)
            {

                // Shading: 4 or more is LightCoral, 2 or 3 LightBlue, 0 or 1 LightGreen, and a
                // negative value keeps the default color; for example 3 fails the first test and
                // turns LightBlue. The column must hold a whole number for Convert.ToInt32.
                var cellValue = e.GetValue("weekConditional").ToString();

                int intWeek = Convert.ToInt32(cellValue);
                if (intWeek >= 4)
                {
                    e.Row.BackColor = System.Drawing.Color.LightCoral;
                }
                else if (intWeek >= 2)
                {
                    e.Row.BackColor = System.Drawing.Color.LightBlue;
                }
                else if (intWeek >= 0)
                {
                    e.Row.BackColor = System.Drawing.Color.LightGreen;
                }
            }






        }

        public void dateAttach()
        {
            // These defaults, fifty years back through now, stay in force when the combo text
            // matches no case.
            DateTime startDate;
            DateTime endDate;
            startDate = DateTime.Now.AddYears(-50);
            endDate = System.DateTime.Now;
            var selectedMonth = cmbDateRange.Text;
            switch (selectedMonth)
            {
                case "This week":
                    //start
                    DateTime now = DateTime.Now;
                    // delta counts the days since Monday: DayOfWeek numbers Sunday as 0, so Sunday
                    // gives (0-1+7)%7 = 6 and Wednesday gives 2. Going back delta days and taking
                    // .Date gives Monday at midnight, and the end is one second before the next
                    // Monday.
                    int delta = ((int)now.DayOfWeek - 1 + 7) % 7;
                    startDate = now.AddDays(-1 * delta).Date;


                    endDate = startDate.AddDays(7).AddSeconds(-1);




                    break;
                case "Last week":
                    //start

                    DateTime now2 = DateTime.Now;
                    int delta2 = ((int)now2.DayOfWeek - 1 + 7) % 7;
                    startDate = now2.AddDays(-1 * delta2).Date;


                    // The end is taken from this Monday before the start moves back seven days, so
                    // these two lines must keep their order.
                    endDate = startDate.AddSeconds(-1);
                    startDate = startDate.AddDays(-7);

                    break;
                case "This month":

                    //start
                    startDate = new DateTime(DateTime.Now.Year, System.DateTime.Now.Month, 1);


                    endDate = startDate.AddMonths(1).AddSeconds(-1);



                    break;
                case "Last month":
                    //start
                    startDate = new DateTime(DateTime.Now.Year, System.DateTime.Now.Month, 1).AddMonths(-1);
                    endDate = startDate.AddMonths(1).AddSeconds(-1);



                    break;
                case "This year":
                    //start
                    startDate = new DateTime(DateTime.Now.Year, 1, 1);
                    endDate = startDate.AddYears(1).AddSeconds(-1);
                    break;
                case "Last year":
                    //start
                    startDate = new DateTime(DateTime.Now.Year - 1, 1, 1);
                    endDate = startDate.AddYears(1).AddSeconds(-1);
                    break;
                case "All time":
                    startDate = System.DateTime.Now.AddYears(-50);
                    endDate = System.DateTime.Now;
                    break;
            }

            Session["sDate"] = startDate;
            Session["eDate"] = endDate;

            WebChartControl13.DataBind();
        }


        protected void ASPxDataView1_PageIndexChanged(object sender, EventArgs e)
        {

        }

        protected void cmbDateRange_SelectedIndexChanged(object sender, EventArgs e)
        {
            dateAttach();
        }




        public void fill()
        {


            // Percentage = last-30-day sales × 100 ÷ the largest single calendar-month total; for
            // example 500 against a best month of 2000 gives 25. Both totals join invoices to
            // their detail rows on SaleInvId.
            using (var db = new ConnectionStringProvider().GetTenantContext("on"))
            {//last 30 days sale


                var details = db.SaleDetails
        .Sum(sd => (decimal?)sd.Total);

                var invoices = db.SaleInvs.Join(
            db.SaleDetails,
            inv => inv.Id,
            det => det.SaleInvId,
            (inv, det) => new { inv.Date, det.Total })


            .GroupBy(x => new { x.Date.Year, x.Date.Month });

                var consolidatedData =
    from g in invoices
    select new

    {
        Year = g.Key.Year,
        Month = g.Key.Month,
        TotalSale = g.Sum(x => x.Total),

    };
                // data is null when there are no invoice rows to group.
                var data = consolidatedData
                 .OrderByDescending(x => x.TotalSale).FirstOrDefault();

                var today = DateTime.Now;
                var last30Days = today.AddDays(-30);
                var per = db.SaleInvs.Join(
            db.SaleDetails,
            inv => inv.Id,
            det => det.SaleInvId,
            (inv, det) => new { inv.Date, det.Total }).Where(x => x.Date >= last30Days && x.Date <= today).Sum(x => (decimal?)x.Total);

                decimal last30daysSale = per == null ? 0 : (decimal)per;


                // Zero avoids division by zero; the result is not capped, and a 30-day window
                // spanning two months can exceed 100.
                decimal percentage = (data == null || data.TotalSale == 0) ? 0 : ((last30daysSale * 100) / data.TotalSale);

                ASPxGaugeControl1.Value = percentage.ToString();
            }
        }



    }
}
