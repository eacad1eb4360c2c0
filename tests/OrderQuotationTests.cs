/*
 * Drives the purchase order, order detail, quotation and quotation report pages, checking both the
 * posted-back HTML and the orderno, orderlist and quotation tables. StockRow seeds a supplier and
 * a stock item whose combo text is the product plus the location. BtnIn pulls a row's button name
 * so that button can be posted. The loading tests use a second client and user, so orders and
 * quotations must come back from what was stored, found by number. Fixed dates and times let the
 * queries find the rows a test just saved.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;
using static Online.Tests.WebFormsClient;

namespace Online.Tests
{
    // Purchase orders and quotations.
    public class OrderQuotationTests
    {
        // A supplier and a stock row (purchase price 99.6) of a new product at a new location.
        static (string Supplier, string Product, string Item) StockRow()
        {
            // The stock row holds 10 units at purchase price 99.6, and the returned item text
            // matches the entry shown in the item combo.
            string supplier = Unique("sup"), product = Unique("prd"), location = Unique("loc");
            Account(supplier);
            Stock(Product(product), Account(location), 10, 99.6m, 120);
            return (supplier, product, product + " - " + location);
        }

        /// <summary>
        /// Gives the name of the first button in the row HTML whose name ends in btnDelete, or an
        /// empty string if there is none, ready to pass to Post.
        /// </summary>
        static string BtnIn(string row) => Regex.Match(row, "name=\"([^\"]*btnDelete)\"").Groups[1].Value;

        [Fact]
        public async Task OrderLinesAreAddedWithRoundedPriceAndLoadedByNumber()
        {
            var web = new WebFormsClient();
            await web.NewUser("ord");
            var (supplier, product, item) = StockRow();
            // An order numbered past the count (as after a deletion) is not numbered again.
            int order = Id("insert into orderno (date, accountid, \"order\") select now(), 0, count(*) + 2 from orderno returning \"order\"") + 1;
            await web.Get("StockMgmt/frmOrderLIst.aspx");
            // Choosing the item fills the price box from the stock row, so 99.6 must appear before
            // any line is added.
            await web.Post(web.Name("cmbItems"), web.Form(("cmbItems", item)));
            Assert.Equal("99.6", Attr(web.Input("txtPrice"), "value"));
            // The first line keeps the 99.6 price and the second posts 12.4; both are stored
            // rounded to whole numbers, as 100 and 12.
            await web.Post(web.Name("ASPxButton1"), web.Form(("cmbAccount", supplier), ("txtQty", "3"), ("ASPxDateEdit1", "2024-05-31T10:00")));
            await web.Post(web.Name("ASPxButton1"), web.Form(("txtQty", "2"), ("txtPrice", "12.4")));

            Assert.Equal(order.ToString(), Attr(web.Input("txtBillNo"), "value"));
            // The order row must carry the supplier, the shown number, and the date and time
            // entered in the first post.
            var id = Scalar("select n.id from orderno n join account a on a.id = n.accountid where a.name = @s and n.\"order\" = @o and n.date = '2024-05-31 10:00'", ("s", supplier), ("o", order));
            // The order label shows the row's id, not its order number.
            Assert.Matches("lblOrderNo\"[^>]*>" + id + "<", web.Html);
            string lines = "select string_agg(qty || 'x' || priceest, ' ' order by id) from orderlist where ordernoid = @i";
            Assert.Equal("3x100 2x12", Scalar(lines, ("i", id)));
            // Grid amounts are quantity times the rounded price: 3 × 100 = 300 and 2 × 12 = 24.
            Assert.Contains("<td>" + product + "</td><td>3</td><td>100</td><td>300</td>", web.Html);
            Assert.Contains("<td>" + product + "</td><td>2</td><td>12</td><td>24</td>", web.Html);

            var other = new WebFormsClient();
            await other.NewUser("ordl");
            await other.Get("StockMgmt/frmOrderLIst.aspx");
            // Loading by number in a fresh session must bring back the supplier and both lines.
            await other.Post(other.Name("ASPxButton4"), other.Form(("txtBillNo", order.ToString())));
            Assert.Equal(supplier, Attr(other.Input("cmbAccount"), "value"));
            Assert.Equal(2, Regex.Matches(other.Html, "<td>" + product + "</td>").Count);

            // A number that is no order is marked, and the next line does not join the order loaded before.
            await web.Post(web.Name("ASPxButton4"), web.Form(("txtBillNo", "999999999")));
            Assert.Contains(Coral, web.Input("txtBillNo"));
            await web.Post(web.Name("ASPxButton1"), web.Form(("txtQty", "5")));
            Assert.Equal("3x100 2x12", Scalar(lines, ("i", id)));
        }

        [Fact]
        public async Task SelectedOrderLineIsRemoved()
        {
            var web = new WebFormsClient();
            await web.NewUser("orr");
            var (supplier, product, item) = StockRow();
            await web.Get("StockMgmt/frmOrderLIst.aspx");
            await web.Post(web.Name("cmbItems"), web.Form(("cmbItems", item)));
            // Both lines use the 99.6 price, rounded to 100, so the 7-unit line is the only row
            // with an amount of 700 and can be found by it.
            await web.Post(web.Name("ASPxButton1"), web.Form(("cmbAccount", supplier), ("txtQty", "3")));
            await web.Post(web.Name("ASPxButton1"), web.Form(("txtQty", "7")));
            await web.PostBack(web.Row("700"), "Select\\$\\d+");
            await web.Post(web.Name("ASPxButton2"));

            // Only the 3-unit line is left, both in the table and in the grid.
            Assert.Equal("3", Scalar("select string_agg(l.qty::text, ' ') from orderlist l join orderno n on n.id = l.ordernoid"
                + " join account a on a.id = n.accountid where a.name = @s", ("s", supplier)));
            Assert.Single(Regex.Matches(web.Html, "<td>" + product + "</td>"));
            Assert.Contains("<td>" + product + "</td><td>3</td>", web.Html);
        }

        [Theory]
        [InlineData("frmOrderLIst", "cmbAccount")]
        [InlineData("frmOrderLIst", "cmbItems")]
        [InlineData("frmOrderLIst", "txtQty")]
        [InlineData("frmOrderLIst", "txtPrice")]
        [InlineData("frmQuotation", "txtDescrip")]
        public async Task EmptyFieldIsHighlightedAndNothingStored(string page, string empty)
        {
            var web = new WebFormsClient();
            await web.NewUser("emp");
            var (supplier, _, item) = StockRow();
            // Rows of all three tables are summed, so a stray order header, order line or
            // quotation line from either page shows up as a changed count.
            string count = "select (select count(*) from orderno) + (select count(*) from orderlist) + (select count(*) from quotation)";
            var before = Scalar(count);
            await web.Get("StockMgmt/" + page + ".aspx");
            // On the order page the item is chosen in its own post first, since that fills the
            // price from stock. The step is skipped when the item itself is the blanked field.
            if (page == "frmOrderLIst" && empty != "cmbItems")
                await web.Post(web.Name("cmbItems"), web.Form(("cmbItems", item)));
            var fields = page == "frmQuotation"
                ? new[] { ("ASPxDateEdit1", "2024-05-31T10:00"), ("txtCustName", "c"), ("txtDescrip", "d"), ("txtQty", "1"), ("txtSale", "5") }
                : new[] { ("cmbAccount", supplier), ("cmbItems", item), ("txtQty", "1"), ("txtPrice", "5") };
            var form = new List<(string, string)>();
            // Each field keeps its value except the one under test, which is sent empty.
            foreach (var (id, value) in fields) form.Add((id, id == empty ? "" : value));
            await web.Post(web.Name("ASPxButton1"), web.Form(form.ToArray()));
            Assert.Contains(Coral, web.Input(empty));
            Assert.Equal(before, Scalar(count));
        }

        [Fact]
        public async Task OrderDetailListsTheLinesBetweenTheDates()
        {
            var web = new WebFormsClient();
            await web.NewUser("odt");
            var (supplier, product, _) = StockRow();
            // The stock row's id is what orderlist stores as productid.
            var stock = Scalar("select s.id from stock s join product p on p.id = s.productid where productnameur = @p", ("p", product));
            foreach (var (date, qty) in new[] { ("2021-03-10", 4), ("2021-04-10", 9) })
            {
                // Two orders for the supplier a month apart, each with one line at estimated price
                // 6.
                var no = Scalar("insert into orderno (date, accountid, \"order\") select @d::timestamp, id, 0 from account where name = @s returning id", ("d", date), ("s", supplier));
                Scalar("insert into orderlist (qty, date, dateended, productid, datereturn, type, priceest, ordernoid) values (@q, now(), now(), @p, now(), 0, 6, @n)",
                    ("q", qty), ("p", stock), ("n", no));
            }
            await web.Get("StockMgmt/frmOrderDetail.aspx");
            // A range covering only the first month must list just the 4-unit line, with amount 4
            // × 6 = 24, and name the supplier once.
            await web.Post(web.Name("ASPxButton3"), web.Form(("ASPxDateEdit1", "2021-03-01"), ("ASPxDateEdit2", "2021-03-31")));
            Assert.Contains("<td>" + supplier + "</td><td>" + product + "</td><td>4</td><td>6</td><td>24</td>", web.Html);
            Assert.Single(Regex.Matches(web.Html, "<td>" + supplier + "</td>"));
        }

        [Fact]
        public async Task NextQuotationNumberIsTheLastPlusOne()
        {
            // The quotation stored just before the page opens carries a random number, so the
            // expected next number differs from run to run.
            int last = new Random().Next(100000, 900000);
            Scalar("insert into quotation (date, name, quotationno, sn, itemdescrip, qty, price) values (now(), 'old', @n, 1, 'x', 1, 1)", ("n", last));
            var web = new WebFormsClient();
            await web.NewUser("qno");
            await web.Get("StockMgmt/frmQuotation.aspx");
            await web.Post(web.Name("ASPxButton1"), web.Form(("ASPxDateEdit1", "2024-05-31T10:00"), ("txtDescrip", "a"), ("txtQty", "1"), ("txtSale", "1")));
            // Saving the first line opens quotation last + 1 with serial 1.
            Assert.Equal((last + 1).ToString(), Attr(web.Input("txtBillNo"), "value"));
            Assert.Equal(1L, Scalar("select count(*) from quotation where quotationno = @n and sn = 1", ("n", last + 1)));
        }

        [Fact]
        public async Task QuotationLinesAreNumberedDeletedLoadedAndPrinted()
        {
            var web = new WebFormsClient();
            await web.NewUser("quo");
            string customer = Unique("cus");
            await web.Get("StockMgmt/frmQuotation.aspx");
            // Three lines saved in one session are numbered 1, 2 and 3 under one quotation number,
            // with the customer and date from the first post.
            await web.Post(web.Name("ASPxButton1"), web.Form(("ASPxDateEdit1", "2024-05-31T10:00"), ("txtCustName", customer),
                ("txtDescrip", "Widget"), ("txtQty", "3"), ("txtSale", "50")));
            await web.Post(web.Name("ASPxButton1"), web.Form(("txtDescrip", "Gadget"), ("txtQty", "2"), ("txtSale", "7")));
            await web.Post(web.Name("ASPxButton1"), web.Form(("txtDescrip", "Spare"), ("txtQty", "1"), ("txtSale", "9")));
            int no = int.Parse(Attr(web.Input("txtBillNo"), "value"));
            Assert.Equal("1 Widget 3x50,2 Gadget 2x7,3 Spare 1x9", Scalar("select string_agg(sn || ' ' || itemdescrip || ' ' || qty || 'x' || price, ',' order by sn)"
                + " from quotation where quotationno = @n and name = @c and date = '2024-05-31 10:00'", ("n", no), ("c", customer)));
            // The grid shows the serial and the amount 2 × 7 = 14.
            Assert.Contains("<td>2</td><td>Gadget</td><td>2</td><td>7</td><td>14</td>", web.Row("Gadget"));

            // Posting the delete button in the Gadget row removes that line from the table and the
            // page.
            await web.Post(BtnIn(web.Row("Gadget")));
            Assert.Equal(0L, Scalar("select count(*) from quotation where quotationno = @n and itemdescrip = 'Gadget'", ("n", no)));
            Assert.DoesNotContain("Gadget", web.Html);

            var other = new WebFormsClient();
            await other.NewUser("quol");
            await other.Get("StockMgmt/frmQuotation.aspx");
            // A second client loads the quotation by number and must get the customer, the date
            // and a remaining line.
            await other.Post(other.Name("btnLoad"), other.Form(("txtBillNo", no.ToString())));
            Assert.Equal(customer, Attr(other.Input("txtCustName"), "value"));
            Assert.StartsWith("2024-05-31T10:00", Attr(other.Input("ASPxDateEdit1"), "value"));
            Assert.Contains("<td>Spare</td>", other.Html);

            // Printing opens the quotation report, whose total counts only the lines left: 3 × 50
            // + 1 × 9 = 159.
            await other.Post(other.Name("ASPxButton3"));
            Assert.EndsWith("/StockMgmt/XtraReportQuotation.aspx", other.Url);
            Assert.Contains("<th>parameter1</th><td>" + no + "</td>", other.Html);
            Assert.Contains("<th>Customer</th><td>" + customer + "</td>", other.Html);
            Assert.Contains("<th>Total</th><td>159</td>", other.Html);
            Assert.Matches("<th>Date</th><td>[^<]*2024[^<]*</td>", other.Html);
            Assert.Contains("<th>SN</th><th>Description</th><th>Qty</th><th>Price</th><th>Amount</th>", other.Html);
            Assert.Contains("<td>1</td><td>Widget</td><td>3</td><td>50</td><td>150</td>", other.Html);
            Assert.Contains("<td>3</td><td>Spare</td><td>1</td><td>9</td><td>9</td>", other.Html);
        }

        [Fact]
        public async Task QuotationReportListsEachQuotationOnceAndPrintsIt()
        {
            // The random number, drawn above the numbering test's range, makes it unlikely that
            // other lines share this quotation's number.
            int no = new Random().Next(1000000, 9000000);
            string customer = Unique("cus");
            foreach (var (sn, qty) in new[] { (1, 2), (2, 5) })
                Scalar("insert into quotation (date, name, quotationno, sn, itemdescrip, qty, price) values ('2024-06-01', @c, @n, @s, 'line' || @s, @q, 10)",
                    ("c", customer), ("n", no), ("s", sn), ("q", qty));
            var web = new WebFormsClient();
            await web.NewUser("qrp");
            await web.Get("StockMgmt/XtraReportQuotation.aspx");
            await web.Post(web.Name("txtBillNo"), web.Form(("txtBillNo", "n" + no))); // no number: no report
            Assert.DoesNotContain("<th>Customer</th>", web.Html);
            await web.Get("StockMgmt/frmQuotationReport.aspx");
            // The report list shows the two-line quotation once, with its number and total 2 × 10
            // + 5 × 10 = 70.
            Assert.Single(Regex.Matches(web.Html, "<td>" + customer + "</td>"));
            Assert.Contains("<td>" + no + "</td>", web.Row(customer));
            Assert.Contains("<td>70</td>", web.Row(customer));

            // The row's button opens the printed report for that quotation.
            await web.Post(BtnIn(web.Row(customer)));
            Assert.EndsWith("/StockMgmt/XtraReportQuotation.aspx", web.Url);
            Assert.Contains("<th>Customer</th><td>" + customer + "</td>", web.Html);
            Assert.Contains("<td>2</td><td>line2</td><td>5</td><td>10</td><td>50</td>", web.Html);
            await web.Post(web.Name("txtBillNo"), web.Form(("txtBillNo", (no + 1).ToString()))); // another number, not the printed one
            Assert.DoesNotContain(customer, web.Html);
        }
    }
}
