/*
 * Seeds sales and dues straight into the database through WebFormsClient.Scalar, opens the start
 * page as a new user and reads the gauge, a chart and the dues grid out of the returned HTML with
 * regular expressions. The expected gauge value comes from the same SQL sums the page is checked
 * against, so the test holds whatever sales already exist. Each test makes its own client and
 * user. The range test also posts a combo change and then rereads the chart.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

namespace Online.Tests
{
    // The dashboard sums every sale: no other test may store sales while it runs.
    [CollectionDefinition("Dashboard", DisableParallelization = true)]
    public class DashboardCollection { }

    [Collection("Dashboard")]
    public class DashboardTests
    {
        /// <summary>
        /// Stores one sale as an invoice row plus a single detail line and returns the invoice id
        /// from the insert's returning clause. Every reference column gets 0, so only the date,
        /// quantity and sale price matter to the tests.
        /// </summary>
        private static int Sale(DateTime date, int quantity, decimal price)
        {
            int id = Convert.ToInt32(WebFormsClient.Scalar(
                "insert into saleinv (uvwid, date, acaid, status, tranid, accountid, accountid1) values (0, @d, 0, 0, 0, 0, 0) returning id", ("d", date)));
            WebFormsClient.Scalar("insert into saledetail (saleinvid, uvwid, quantity, purprice, saleprice, discount, stockid) values (@i, 0, @q, 0, @p, 0, 0)",
                ("i", id), ("q", quantity), ("p", price));
            return id;
        }

        private static string Chart(WebFormsClient web, string id)
        {
            // Takes the inner HTML of the first div whose id ends with the given id. Singleline
            // lets the lazy group span line breaks, and a page without that chart gives an empty
            // string because a failed match has empty groups.
            return Regex.Match(web.Html, "id=\"[^\"]*" + id + "\">(.*?)</div>", RegexOptions.Singleline).Groups[1].Value;
        }

        [Fact]
        public async Task GaugeShowsLast30DaysAgainstTheBestMonth()
        {
            // The recent sale lands in the 30-day window; the old one stays outside it but forms a
            // month of its own for the best-month maximum.
            Sale(DateTime.Now.AddDays(-3), 2, 50m);
            Sale(new DateTime(2001, 1, 15), 100, 1000m);
            decimal last30 = Convert.ToDecimal(WebFormsClient.Scalar(
                "select sum(d.total) from saleinv i join saledetail d on d.saleinvid = i.id where i.date >= localtimestamp - interval '30 days' and i.date <= localtimestamp"));
            decimal best = Convert.ToDecimal(WebFormsClient.Scalar(
                "select max(s) from (select sum(d.total) s from saleinv i join saledetail d on d.saleinvid = i.id group by date_trunc('month', i.date)) m"));

            var web = new WebFormsClient();
            await web.NewUser("dash");
            // After NewUser the client must be on the site's start page, where the dashboard is
            // read.
            Assert.Equal(WebFormsClient.Site, web.Url);
            // The gauge value is the text right after the element whose id ends in
            // ASPxGaugeControl1, up to the next tag.
            string gauge = Regex.Match(web.Html, "ASPxGaugeControl1\">([^<]*)<").Groups[1].Value;
            // The gauge is the window as a percentage of the best month: if last30 were 100 and
            // best 100000 it must read 0.1. Both sides are rounded to four places, and the page
            // text is parsed with the invariant culture so a decimal point reads the same on any
            // machine.
            Assert.Equal(Math.Round(last30 * 100 / best, 4), Math.Round(decimal.Parse(gauge, CultureInfo.InvariantCulture), 4));
        }

        [Fact]
        public async Task RangePickerChangesTheChartRows()
        {
            Sale(new DateTime(2003, 6, 9), 1, 10m);
            var web = new WebFormsClient();
            await web.NewUser("rng");
            // The default range leaves the old sale out of chart 13, and choosing All time in the
            // range combo brings it in.
            Assert.DoesNotContain("2003-06-09", Chart(web, "WebChartControl13"));

            await web.Post(web.Name("cmbDateRange"), new Dictionary<string, string> { [web.Name("cmbDateRange")] = "All time" });
            Assert.Contains("2003-06-09", Chart(web, "WebChartControl13"));
        }

        [Fact]
        public async Task DuesRowsAreColouredByWeeks()
        {
            // Random suffixes keep each account name unique, so the row patterns below cannot hit
            // dues left by other runs.
            string late = "late" + Guid.NewGuid().ToString("N").Substring(0, 6), fresh = "fresh" + Guid.NewGuid().ToString("N").Substring(0, 6);
            foreach (var (name, days) in new[] { (late, 30), (fresh, 0) })
            {
                object id = WebFormsClient.Account(name);
                WebFormsClient.Scalar("insert into debitcredit (uvwid, date, acaid, credit, debit, accountid, purid, voucherno, rate, saleinvid, stockid) " +
                    "values (0, now() - make_interval(days => @d), 0, 0, 500, @a, 0, 0, 0, 0, 0)", ("d", days), ("a", id));
            }
            var web = new WebFormsClient();
            await web.NewUser("due");
            // Newlines become spaces because . does not match them without Singleline. The
            // (?!</tr>) step keeps the name inside the same row as the colour, so the 30-day-old
            // due must sit in a LightCoral row and today's due in a LightGreen one.
            Assert.Matches("<tr[^>]*background-color:LightCoral[^>]*>(?:(?!</tr>).)*" + late, web.Html.Replace("\n", " "));
            Assert.Matches("<tr[^>]*background-color:LightGreen[^>]*>(?:(?!</tr>).)*" + fresh, web.Html.Replace("\n", " "));
        }
    }
}
