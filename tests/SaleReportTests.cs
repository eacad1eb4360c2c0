/*
 * Signs in as a new user, stores invoices straight into the database and reads the report pages'
 * HTML to check what each sale report shows. Invoice writes an invoice row and its lines. Open
 * loads a report page and checks its default dates. SetDate moves one bound with a postback, and
 * each test then narrows the range. The range first opens back to Day so the invoice at Out shows,
 * then closes at Day + 1 so it drops out. This proves both bounds are applied.
 */
using System;
using System.Globalization;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;
using static Online.Tests.WebFormsClient;

namespace Online.Tests
{
    // The sale reports: invoices, items sold, sales by customer and by item, between two dates.
    public class SaleReportTests
    {
        // The bound the tests set: invoices at In fall inside [Day, Day + 1], those at Out just after it.
        private static readonly DateTime Day = new DateTime(2011, 3, 14), In = Day.AddDays(1).AddMinutes(-1), Out = Day.AddDays(1).AddMinutes(1);

        /// <summary>
        /// Inserts one saleinv row, reads the new id through "returning id", and adds one
        /// saledetail row per tuple with purchase price 0. With no tuples the invoice has no lines.
        /// </summary>
        private static int Invoice(int customer, DateTime date, string invNo, params (int Stock, int Qty, int Price, int Discount)[] lines)
        {
            // Each invoice is for the given customer account, so each test's fresh Account keeps
            // its rows apart from other data.
            int id = Convert.ToInt32(Scalar("insert into saleinv (uvwid, date, invno, acaid, status, tranid, accountid, accountid1)"
                + " values (0, @d, @n, 0, 0, 0, @a, 0) returning id", ("d", date), ("n", invNo), ("a", customer)));
            foreach (var l in lines)
                Scalar("insert into saledetail (saleinvid, uvwid, quantity, purprice, saleprice, discount, stockid) values (@i, 0, @q, 0, @p, @c, @s)",
                    ("i", id), ("q", l.Qty), ("p", l.Price), ("c", l.Discount), ("s", l.Stock));
            return id;
        }

        // Opens a report signed in and checks the dates its Page_Load presets (today and tomorrow in Pakistan, UTC+5), each posting back on change.
        private static async Task<WebFormsClient> Open(string page)
        {
            // Each call gets a new client and a new user, so tests do not share a session.
            var web = new WebFormsClient();
            await web.NewUser("rep");
            await web.Get(page);
            // The preset values are read with the invariant culture. The 2011 invoices fall
            // outside these defaults, which is why each test first checks the invoice is missing.
            var from = DateTime.Parse(Attr(web.Input("ASPxDateEdit1"), "value"), CultureInfo.InvariantCulture);
            Assert.Equal(DateTime.UtcNow.AddHours(5).Date, from);
            Assert.Equal(from.AddDays(1), DateTime.Parse(Attr(web.Input("ASPxDateEdit2"), "value"), CultureInfo.InvariantCulture));
            Assert.All(new[] { "ASPxDateEdit1", "ASPxDateEdit2" }, id => Assert.Contains("__doPostBack", Attr(web.Input(id), "onchange")));
            return web;
        }

        // Changing a date posts back and re-runs the report.
        private static Task SetDate(WebFormsClient web, string id, DateTime date) =>
            web.Post(web.Name(id), web.Form((id, date.ToString("yyyy-MM-dd'T'HH:mm:ss", CultureInfo.InvariantCulture))));

        /// <summary>
        /// Decodes entities so the regexes match the text as rendered rather than the raw markup.
        /// </summary>
        private static string Page(WebFormsClient web) => WebUtility.HtmlDecode(web.Html);

        [Fact]
        public async Task SaleReportListsInvoicesWithTheirLinesAndPrintsTheSelectedOne()
        {
            string name = Unique("cus"), item = Unique("itm"), inside = Unique("in"), outside = Unique("out");
            int customer = Account(name), stock = Stock(Product(item), 0, 0, 0, 0);
            int id = Invoice(customer, In, inside, (stock, 2, 50, 0), (stock, 1, 30, 4));
            Scalar("insert into saleinvecharges (accountid, expanse, rate, saleinvid, title, amount) values (0, 0, 1, @i, 'Freight', 5)", ("i", id));
            Invoice(customer, Out, outside, (stock, 1, 10, 0));

            var web = await Open("frmSaleReport.aspx");
            // With the default range of today to tomorrow, an invoice from 2011 cannot show.
            Assert.DoesNotContain(inside, web.Html);
            // Setting From to Day with To still tomorrow takes in both In and Out, so the Out
            // invoice now shows.
            await SetDate(web, "ASPxDateEdit1", Day);
            Assert.Contains(outside, web.Html);
            // To = Day + 1 ends at midnight, so In (23:59 on Day) stays in and Out (00:01 the day
            // after) drops out.
            await SetDate(web, "ASPxDateEdit2", Day.AddDays(1));
            Assert.DoesNotContain(outside, web.Html);
            // The total counts the lines and the charges: 2 × 50 + (1 × 30 − 4) + 5.
            Assert.Matches("<td>" + id + "</td><td>" + inside + "</td><td>[^<]*</td><td>" + name + "</td><td>131</td>", web.Row(inside));
            // The line amounts are quantity × price − discount. For the first line that is 2 × 50
            // − 0 = 100.
            Assert.Matches("<td>" + item + "</td><td>2</td><td>50</td><td>0</td><td>100</td>", Page(web));
            // Second line: 1 × 30 − 4 = 26.
            Assert.Matches("<td>" + item + "</td><td>1</td><td>30</td><td>4</td><td>26</td>", Page(web));

            // Clicks the row's Select link, which posts back with a Select$n argument and fills
            // the selected-invoice label.
            await web.PostBack(web.Row(inside), "Select\\$\\d+");
            Assert.Matches("<span[^>]*lblGridId\"[^>]*>" + inside + "</span>", web.Html);
            // Print redirects to the print page.
            await Record.ExceptionAsync(() => web.Post(web.Name("ASPxButton3")));
            Assert.EndsWith("/StockMgmt/XtraReportSaleInv1.aspx", web.Url);
            // A number that no invoice has shows an empty report.
            await web.Get("StockMgmt/XtraReportSaleInv1.aspx");
            // Appending "0" to a number made by Unique gives a bill number that no invoice
            // carries.
            await web.Post(web.Name("txtBillNo"), web.Form(("txtBillNo", outside + "0")));
            Assert.DoesNotContain("<td>" + item + "</td>", web.Html);
        }

        [Fact]
        public async Task SaleItemsReportSumsQuantityAndAmountByItem()
        {
            string item = Unique("itm");
            int customer = Account(Unique("cus")), stock = Stock(Product(item), 0, 0, 0, 0);
            Invoice(customer, In, Unique("in"), (stock, 3, 10, 0));
            Invoice(customer, Day, Unique("in"), (stock, 2, 10, 5));
            Invoice(customer, Out, Unique("out"), (stock, 7, 10, 0));

            var web = await Open("frmSaleItemsReport.aspx");
            // The defaults exclude 2011, so the item is not listed yet.
            Assert.DoesNotContain(item, web.Html);
            await SetDate(web, "ASPxDateEdit1", Day);
            // All three invoices are in range: quantity 3 + 2 + 7 = 12, and amount 30 + (20 − 5) +
            // 70 = 115.
            Assert.Contains("<td>" + item + "</td><td>12</td><td>115</td>", web.Row(item));
            await SetDate(web, "ASPxDateEdit2", Day.AddDays(1));
            // Without the Out invoice: quantity 3 + 2 = 5, and amount 30 + 15 = 45.
            Assert.Contains("<td>" + item + "</td><td>5</td><td>45</td>", web.Row(item));
        }

        [Fact]
        public async Task SaleByCustomerListsOnlyTheChosenCustomersLines()
        {
            string name = Unique("cus"), item = Unique("itm"), inside = Unique("in"), outside = Unique("out"), other = Unique("oth");
            int customer = Account(name), stock = Stock(Product(item), 0, 0, 0, 0);
            Invoice(customer, In, inside, (stock, 4, 25, 0));
            Invoice(customer, Out, outside, (stock, 1, 9, 0));
            // A second customer's invoice at In is in the date range, so only the customer filter
            // can keep it out.
            Invoice(Account(Unique("cus")), In, other, (stock, 2, 11, 0));

            var web = await Open("StockMgmt/frmSaleByCustomer.aspx");
            Assert.Contains("<option value=\"" + name + "\">", web.Html);
            Assert.Contains("__doPostBack", Attr(web.Input("cmbAccount"), "onchange"));
            // Choosing the customer posts back, and the later date changes keep that choice.
            await web.Post(web.Name("cmbAccount"), web.Form(("cmbAccount", name)));
            await SetDate(web, "ASPxDateEdit1", Day);
            Assert.Contains(outside, web.Html);
            await SetDate(web, "ASPxDateEdit2", Day.AddDays(1));
            Assert.DoesNotContain(outside, web.Html);
            Assert.DoesNotContain(other, web.Html);
            // 4 × 25 − 0 = 100.
            Assert.Contains("<td>" + item + "</td><td>4</td><td>25</td><td>0</td><td>100</td>", web.Row(inside));
        }

        [Fact]
        public async Task SaleByItemListsTheLinesInItemOrder()
        {
            string first = Unique("a"), second = Unique("b"), name = Unique("cus"), inside = Unique("in"), later = Unique("in"), outside = Unique("out");
            int customer = Account(name), a = Stock(Product(first), 0, 0, 0, 0), b = Stock(Product(second), 0, 0, 0, 0);
            // Item b is the first line of this invoice, so the expected order cannot come from
            // insertion order.
            Invoice(customer, Day, inside, (b, 1, 5, 0), (a, 2, 7, 0));
            Invoice(customer, In, later, (a, 3, 7, 1));
            Invoice(customer, Out, outside, (a, 9, 7, 0));

            var web = await Open("StockMgmt/frmSaleIByItem.aspx");
            await SetDate(web, "ASPxDateEdit1", Day);
            Assert.Contains(outside, web.Html);
            await SetDate(web, "ASPxDateEdit2", Day.AddDays(1));
            Assert.DoesNotContain(outside, web.Html);
            string cells = "</td><td>[^<]*</td><td>" + name + "</td>";
            // Singleline lets .* cross line breaks. The regex needs the first item's two rows,
            // with the Day invoice before the later one, before the second item's row. Amounts: 2
            // × 7 = 14, 3 × 7 − 1 = 20 and 1 × 5 = 5.
            Assert.Matches(new Regex("<td>" + first + "</td><td>" + inside + cells + "<td>2</td><td>7</td><td>0</td><td>14</td>.*"
                + "<td>" + first + "</td><td>" + later + cells + "<td>3</td><td>7</td><td>1</td><td>20</td>.*"
                + "<td>" + second + "</td><td>" + inside + cells + "<td>1</td><td>5</td><td>0</td><td>5</td>", RegexOptions.Singleline), Page(web));
        }
    }
}
