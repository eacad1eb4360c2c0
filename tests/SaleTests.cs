/*
 * Drives the sale forms through a signed-in web client and checks the invoice, detail, stock and
 * ledger rows each action leaves in the database. Setup makes a fresh customer with dues and a
 * stock row. AddLine takes a form up to its first added line. The checks read stock quantities and
 * the customer's debit. Several tests run a sequence of postbacks in which each step builds on the
 * invoice made earlier, so their order matters. The static constructor puts in the ui_setting rows
 * and a 'Current Stock' account before any test runs.
 */
using System;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;
using static Online.Tests.WebFormsClient;

namespace Online.Tests
{
    // Sale invoices (frmSale, frmSaleNew), their printing, the invoice list and the UI settings.
    public class SaleTests
    {
        // Settings are cached on a sale form's first load: they go in before any test.
        static SaleTests()
        {
            // Each row goes in only if its form has none yet for that control, so repeated runs do
            // not duplicate it. Two forms each get one hidden control and one 150px width, which
            // UISettingOfTheFormIsApplied then checks.
            foreach (var (form, control, property, value) in new[] { ("frmSale", "ASPxButton6", "Visible", "False"), ("frmSaleNew", "txtAddExpen", "Visible", "False"),
                ("frmSale", "ASPxButton4", "Width", "150px"), ("frmSaleNew", "txtQty", "Width", "150px") })
                Scalar("insert into ui_setting (formname, controlid, propertyname, propertyvalue) select @f, @c, @p, @v"
                    + " where not exists (select 1 from ui_setting where formname = @f and controlid = @c)", ("f", form), ("c", control), ("p", property), ("v", value));
            // Makes sure a 'Current Stock' account exists, since the first-form test expects the
            // invoice's accountid1 to point at one.
            Scalar("insert into account (uvwid, date, name, type, openingbalance) select 0, now(), 'Stock', 'Current Stock', 0"
                + " where not exists (select 1 from account where type = 'Current Stock')");
        }

        // A customer with dues of 30 and a stock row of 10 at purchase price 60, sale price 100.
        private static (string Customer, object CustomerId, string Item, object StockId, object LocationId) Setup()
        {
            string customer = Unique("cus"), product = Unique("prd"), location = Unique("loc");
            // The credit limit is 900, which the first-form test reads back from lblLimit.
            var customerId = Scalar("insert into account (uvwid, date, name, type, \"limit\", openingbalance) values (0, now(), @n, 'Customer', 900, 0) returning id", ("n", customer));
            int locationId = Account(location, "Location"), stockId = Stock(Product(product), locationId, 10, 60, 100);
            // A debit of 50 against a credit of 20 leaves the customer with dues of 30.
            Scalar("insert into debitcredit (uvwid, date, acaid, debit, credit, accountid, currency, purid, voucherno, rate, saleinvid, stockid)"
                + " values (0, now(), 0, 50, 20, @a, 'Rs', 0, 0, 1, 0, 0)", ("a", customerId));
            // The item text is "product - location", the text the item list offers. Tests split it
            // at the first space to get the product name.
            return (customer, customerId, product + " - " + location, stockId, locationId);
        }

        /// <summary>
        /// Reads the debit of the customer's ledger row of the type named in the query. The tests
        /// watch it follow the invoice total as lines and charges change.
        /// </summary>
        private static object Debit(object customerId) =>
            Scalar("select debit from debitcredit where accountid = @a and type = 'فروخت'", ("a", customerId));

        // Invoices numbered past the count, as after a deletion: a count-based number would repeat one of them.
        private static void NumbersPastTheCount() =>
            Scalar("insert into saleinv (uvwid, date, invno, acaid, status, tranid, accountid, accountid1)"
                + " select 0, now(), (c + k)::text, 0, 0, 0, 0, 0 from (select count(*) c from saleinv) t, generate_series(2, 3) k");

        /// <summary>
        /// Returns how many invoices share the given invoice's number. A result of 1 means the
        /// number is unique.
        /// </summary>
        private static object Numbered(object id) =>
            Scalar("select count(*) from saleinv where invno = (select invno from saleinv where id = @i)", ("i", id));

        private static object FinalQuantity(object stockId) => Scalar("select finalquantity from stock where id = @s", ("s", stockId));

        // Purchased / sold quantity of the stock row.
        private static object Counts(object stockId) => Scalar("select quantitypurchase || '/' || quantitysale from stock where id = @s", ("s", stockId));

        // Opens a sale form, picks the customer and the item, and adds a line of 3.
        private static async Task<(WebFormsClient Web, (string Customer, object CustomerId, string Item, object StockId, object LocationId) S)> AddLine(string page)
        {
            // The order matters: the customer must be chosen before the item, because the item
            // postback fills txtSale with the sale price of 100.
            var web = new WebFormsClient();
            await web.NewUser("sal");
            var s = Setup();
            await web.Get(page);
            await web.Post(web.Name("cmbAccount"), web.Form(("cmbAccount", s.Customer)));
            await web.Post(web.Name("cmbItems"), web.Form(("cmbItems", s.Item)));
            Assert.Equal("100", Attr(web.Input("txtSale"), "value"));
            await web.Post(web.Name("ASPxButton1"), web.Form(("txtQty", "3")));
            return (web, s);
        }

        [Fact]
        public async Task FirstFormSellsALineAddsAChargeAndRemovesTheLine()
        {
            var web = new WebFormsClient();
            string user = await web.NewUser("sal");
            var s = Setup();
            await web.Get("frmSale.aspx");
            // A charge before any line has no bill to go on: the page stays up.
            await web.Post(web.Name("ASPxButton5"), web.Form(("cmbCharges", "Freight"), ("txtChargesAm", "15")));
            await web.Post(web.Name("cmbAccount"), web.Form(("cmbAccount", s.Customer)));
            Assert.Matches("lblLimit\"[^>]*>900<", web.Html);
            Assert.Equal(s.Customer, Attr(web.Input("txtCustName"), "value"));
            // The dues of 30 from Setup are shown in red.
            Assert.Matches("lblDues\"[^>]*color:Red;[^>]*>30<", web.Html);
            await web.Post(web.Name("cmbItems"), web.Form(("cmbItems", s.Item)));
            Assert.Matches("lblPur\"[^>]*>60<", web.Html);
            // Runs just before the first line creates the invoice, so the number given to that
            // invoice must skip the numbers placed here.
            NumbersPastTheCount();
            // The line is 3 × 100 − 10 = 290. The add-expense of 5 is stored on the line but is
            // not in that total.
            await web.Post(web.Name("ASPxButton1"), web.Form(("txtSale", "100"), ("txtQty", "3"), ("txtDiscount", "10"), ("txtAddExpen", "5")));

            // After the first line, txtBillNo holds the new invoice's id, which is parsed as an
            // integer.
            var id = Convert.ToInt32(Attr(web.Input("txtBillNo"), "value"));
            Assert.Equal(1L, Numbered(id));
            Assert.Equal(1L, Scalar("select count(*) from saleinv where id = @i and accountid = @a and custname = @n and prvdues = 30 and invno <> 'inv'"
                + " and accountid1 in (select id from account where type = 'Current Stock')", ("i", id), ("a", s.CustomerId), ("n", s.Customer)));
            Assert.Equal(1L, Scalar("select count(*) from saledetail where saleinvid = @i and stockid = @s and quantity = 3 and purprice = 60"
                + " and discount = 10 and addexpense = 5 and total = 290", ("i", id), ("s", s.StockId)));
            // 10 − 3 = 7, while purchased stays 10 and sold becomes 3.
            Assert.Equal(7, FinalQuantity(s.StockId));
            Assert.Equal("10/3", Counts(s.StockId));
            // The location is credited at purchase price: 3 × 60 = 180.
            Assert.Equal(180m, Scalar("select credit from debitcredit where accountid = @l and saleinvid = @i", ("l", s.LocationId), ("i", id)));
            Assert.Equal(290m, Debit(s.CustomerId));
            // The row is found by the product part of the item text.
            Assert.Contains("<td>3</td><td>100</td><td>10</td><td>5</td><td>290</td>", web.Row(s.Item.Split(' ')[0]));

            await web.Post(web.Name("ASPxButton5"), web.Form(("cmbCharges", "Freight"), ("txtChargesAm", "15")));
            // The charge raises the customer's debit: 290 + 15 = 305.
            Assert.Equal(305m, Debit(s.CustomerId));
            Assert.Contains("<td>Freight</td><td>15</td>", web.Row("Freight"));

            await web.Post(web.Name("cmbItems"), web.Form(("cmbItems", s.Item)));
            // A second line of 1 × 100 brings the debit to 405.
            await web.Post(web.Name("ASPxButton1"), web.Form(("txtQty", "1"), ("txtAddExpen", "0")));
            Assert.Equal(405m, Debit(s.CustomerId));
            // Selects the first line, whose row contains 290, and ASPxButton2 then removes it.
            await web.PostBack(web.Row("290"), "Select\\$0");
            await web.Post(web.Name("ASPxButton2"));
            // The 3 sold units return: 7 + 3 − 1 = 9, and sold drops to 1.
            Assert.Equal(9, FinalQuantity(s.StockId));
            Assert.Equal("10/1", Counts(s.StockId));
            Assert.Equal(1L, Scalar("select count(*) from saledetail where saleinvid = @i", ("i", id)));
            // 405 − 290 = 115, which is the remaining line of 100 plus the charge of 15.
            Assert.Equal(115m, Debit(s.CustomerId));
            // The removed line's stock credit goes with it; every ledger row is the signed-in user's.
            Assert.Equal(60m, Scalar("select sum(credit) from debitcredit where accountid = @l and saleinvid = @i", ("l", s.LocationId), ("i", id)));
            Assert.Equal(0L, Scalar("select count(*) from debitcredit where saleinvid = @i and uvwid <> (select id from uvw where unm = @u)", ("i", id), ("u", user)));

            // After an unknown bill is asked for, the next line goes on no missing bill.
            await web.Post(web.Name("ASPxButton4"), web.Form(("txtBillNo", "0")));
            // Coral is the highlight the form puts on a field it rejects.
            Assert.Contains(Coral, web.Input("txtBillNo"));
            await web.Post(web.Name("cmbItems"), web.Form(("cmbItems", s.Item)));
            await web.Post(web.Name("ASPxButton1"), web.Form(("txtSale", "100"), ("txtQty", "1"), ("txtAddExpen", "0")));
            // No saledetail row for this stock may point at an invoice that does not exist.
            Assert.Equal(0L, Scalar("select count(*) from saledetail d where stockid = @s and not exists (select 1 from saleinv i where i.id = d.saleinvid)", ("s", s.StockId)));
        }

        // A customer typed that is in no list leaves the invoice unmade: the page says so and nothing is sold.
        [Theory]
        [InlineData("frmSale.aspx")]
        [InlineData("StockMgmt/frmSaleNew.aspx")]
        public async Task LineWhoseInvoiceCannotBeMadeSaysSoAndStoresNothing(string page)
        {
            var web = new WebFormsClient();
            await web.NewUser("sal");
            var s = Setup();
            await web.Get(page);
            await web.Post(web.Name("cmbItems"), web.Form(("cmbItems", s.Item)));
            // The customer name is posted with the Add click and matches no listed account.
            await web.Post(web.Name("ASPxButton1"), web.Form(("cmbAccount", Unique("none")), ("txtSale", "100"), ("txtQty", "2")));
            Assert.Matches("lblStatus\"[^>]*>[^<]+<", web.Html);
            Assert.Equal(0L, Scalar("select count(*) from saledetail where stockid = @s", ("s", s.StockId)));
            // Stock keeps its quantity of 10 because nothing was sold.
            Assert.Equal(10, FinalQuantity(s.StockId));
        }

        [Theory]
        [InlineData("frmSale.aspx", "cmbAccount", "")]
        [InlineData("frmSale.aspx", "cmbItems", "")]
        [InlineData("frmSale.aspx", "txtSale", "")]
        [InlineData("frmSale.aspx", "txtAddExpen", "")]
        [InlineData("StockMgmt/frmSaleNew.aspx", "txtQty", "")]
        [InlineData("StockMgmt/frmSaleNew.aspx", "txtQty", "2.5")]
        public async Task EmptyOrInvalidFieldIsHighlightedAndNothingStored(string page, string empty, string value)
        {
            var web = new WebFormsClient();
            await web.NewUser("sae");
            var s = Setup();
            await web.Get(page);
            // The customer is picked in every case except the one that tests an empty customer.
            if (empty != "cmbAccount")
                await web.Post(web.Name("cmbAccount"), web.Form(("cmbAccount", s.Customer)));
            await web.Post(web.Name("cmbItems"), web.Form(("cmbItems", s.Item)));
            // The form starts with a quantity of 2. The field under test is then overwritten with
            // its value, so the txtQty cases replace 2 with an empty value or with 2.5.
            var form = web.Form(("txtQty", "2"));
            form[web.Name(empty)] = value;
            await web.Post(web.Name("ASPxButton1"), form);
            Assert.Contains(Coral, web.Input(empty));
            // No invoice was made for the customer, and the stock quantity is unchanged.
            Assert.Equal(0L, Scalar("select count(*) from saleinv where accountid = @a", ("a", s.CustomerId)));
            Assert.Equal(10, FinalQuantity(s.StockId));
        }

        [Fact]
        public async Task NewFormSellsReceivesCashRenamesAndLoads()
        {
            var (web, s) = await AddLine("StockMgmt/frmSaleNew.aspx");
            string invNo = Attr(web.Input("txtBillNo"), "value");
            // A fresh customer has only this one invoice, so the lookup by account is unambiguous.
            var id = Scalar("select id from saleinv where accountid = @a", ("a", s.CustomerId));
            Assert.Equal(invNo, Scalar("select invno from saleinv where id = @i", ("i", id)));
            Assert.Matches("lblBillId\"[^>]*>" + id + "<", web.Html);
            // 3 × 100 = 300.
            Assert.Matches("lblTotal\"[^>]*>300<", web.Html);
            Assert.Equal(7, FinalQuantity(s.StockId));
            Assert.Equal("10/3", Counts(s.StockId));
            Assert.Equal(300m, Debit(s.CustomerId));

            // Records a receipt credit against the customer for this invoice's total.
            await web.Post(web.Name("btnCashReceived"));
            string receipt = "select credit from debitcredit where accountid = @a and saleinvid = @i and type = 'وصول'";
            Assert.Equal(300m, Scalar(receipt, ("a", s.CustomerId), ("i", id)));
            await web.Post(web.Name("cmbItems"), web.Form(("cmbItems", s.Item)));
            await web.Post(web.Name("ASPxButton1"), web.Form(("txtQty", "1")));
            // After a line of 1 × 100 the receipt is 400, so it follows the total after later
            // lines.
            Assert.Equal(400m, Scalar(receipt, ("a", s.CustomerId), ("i", id)));
            await web.Post(web.Name("btnSaveCust"), web.Form(("txtCustName", "Walk-in")));
            Assert.Equal("Walk-in", Scalar("select custname from saleinv where id = @i", ("i", id)));

            // A second client with its own user and session loads the invoice by number only, so
            // what it sees comes from the database.
            var other = new WebFormsClient();
            await other.NewUser("sal");
            await other.Get("StockMgmt/frmSaleNew.aspx");
            await other.Post(other.Name("btnLoad"), other.Form(("txtBillNo", invNo)));
            Assert.Matches("lblBillId\"[^>]*>" + id + "<", other.Html);
            Assert.Equal(s.Customer, Attr(other.Input("cmbAccount"), "value"));
            Assert.Equal("Walk-in", Attr(other.Input("txtCustName"), "value"));
            Assert.Matches("lblTotal\"[^>]*>400<", other.Html);
            // Two Select$ links mean both lines were loaded.
            Assert.Equal(2, Regex.Matches(other.Html, "Select\\$").Count);
            // Appending "0" gives a number that no invoice has.
            await other.Post(other.Name("btnLoad"), other.Form(("txtBillNo", invNo + "0")));
            Assert.Contains(Coral, other.Input("txtBillNo"));
            // The next line does not go on the bill loaded before.
            await other.Post(other.Name("cmbItems"), other.Form(("cmbItems", s.Item)));
            await other.Post(other.Name("ASPxButton1"), other.Form(("txtQty", "1")));
            // The count is still 2 lines, so the new line was not attached to invoice id.
            Assert.Equal(2L, Scalar("select count(*) from saledetail where saleinvid = @i", ("i", id)));
        }

        // A total with fractional digits reaches the ledger and the receipt whole; a new invoice takes a number of its own.
        [Fact]
        public async Task NewFormKeepsFractionalTotalsAndNumbersInvoicesUniquely()
        {
            var web = new WebFormsClient();
            await web.NewUser("sal");
            var s = Setup();
            await web.Get("StockMgmt/frmSaleNew.aspx");
            await web.Post(web.Name("cmbAccount"), web.Form(("cmbAccount", s.Customer)));
            await web.Post(web.Name("cmbItems"), web.Form(("cmbItems", s.Item)));
            NumbersPastTheCount();
            // 10.5 × 3 = 31.5, and the value is not rounded.
            await web.Post(web.Name("ASPxButton1"), web.Form(("txtSale", "10.5"), ("txtQty", "3")));
            var id = Scalar("select id from saleinv where accountid = @a", ("a", s.CustomerId));
            Assert.Equal(1L, Numbered(id));
            Assert.Equal(31.5m, Debit(s.CustomerId));
            await web.Post(web.Name("btnCashReceived"));
            string receipt = "select credit from debitcredit where accountid = @a and saleinvid = @i and type = 'وصول'";
            Assert.Equal(31.5m, Scalar(receipt, ("a", s.CustomerId), ("i", id)));
            await web.Post(web.Name("cmbItems"), web.Form(("cmbItems", s.Item)));
            // 31.5 + 0.25 × 1 = 31.75 reaches the receipt as well.
            await web.Post(web.Name("ASPxButton1"), web.Form(("txtSale", "0.25"), ("txtQty", "1")));
            Assert.Equal(31.75m, Scalar(receipt, ("a", s.CustomerId), ("i", id)));
        }

        [Theory]
        [InlineData("frmSale.aspx")]
        [InlineData("StockMgmt/frmSaleNew.aspx")]
        public async Task InvoiceIsPrintedFromEachForm(string page)
        {
            // The invoice number is read from the database rather than from the page, so the print
            // page must show the stored number.
            var (web, s) = await AddLine(page);
            var invNo = Scalar("select invno from saleinv where accountid = @a", ("a", s.CustomerId));
            await web.Post(web.Name("ASPxButton3"));
            Assert.EndsWith("/StockMgmt/XtraReportSaleInv1.aspx", web.Url);
            Assert.Equal(invNo, Attr(web.Input("txtBillNo"), "value"));
            // The print page is shown without the ASPxNavBar1 navigation bar.
            Assert.DoesNotContain("ASPxNavBar1", web.Html);
            // The cells are number, date, customer, product, quantity 3, price 100, discount 0,
            // line amount 300, invoice total 300 and 30, which matches the customer's dues from
            // Setup. The product name is escaped because it goes into a regex.
            Assert.Matches("<td>" + invNo + "</td><td>[^<]+</td><td>" + s.Customer + "</td><td>" + Regex.Escape(s.Item.Split(' ')[0])
                + "</td><td>3</td><td>100</td><td>0</td><td>300</td><td>300</td><td>30</td>", web.Html);
        }

        [Fact]
        public async Task InvoiceListShowsEachInvoiceWithItsTotal()
        {
            var web = new WebFormsClient();
            await web.NewUser("sal");
            string customer = Unique("cus");
            // The invoice is written directly with custname set, and the list shows that name.
            var id = Scalar("insert into saleinv (uvwid, date, invno, acaid, status, tranid, custname, accountid, accountid1) values (0, now(), 'N7', 0, 0, 0, @c, 0, 0) returning id", ("c", customer));
            Scalar("insert into saledetail (saleinvid, uvwid, quantity, purprice, saleprice, discount, stockid) values (@i, 0, 2, 0, 40, 5, 0)", ("i", id));
            Scalar("insert into saleinvecharges (accountid, expanse, rate, saleinvid, title, amount) values (0, 0, 1, @i, 'Freight', 7)", ("i", id));
            await web.Get("StockMgmt/frmSaleNews.aspx");
            // The total is 2 × 40 − 5 = 75 for the line, plus 7 for the freight charge, giving 82.
            Assert.Matches("<td>" + id + "</td><td>N7</td><td>[^<]+</td><td>" + customer + "</td><td>[^<]*</td><td>82</td>", web.Row(customer));
        }

        [Theory]
        [InlineData("frmSale.aspx", "ASPxButton6", "ASPxButton4")]
        [InlineData("StockMgmt/frmSaleNew.aspx", "txtAddExpen", "txtQty")]
        public async Task UISettingOfTheFormIsApplied(string page, string hidden, string shown)
        {
            var web = new WebFormsClient();
            await web.NewUser("ui");
            await web.Get(page);
            // A hidden control renders no input whose name ends in $ followed by its id, while a
            // shown control still renders one.
            Assert.DoesNotMatch("name=\"[^\"]*\\$" + hidden + "\"", web.Html);
            Assert.Matches("name=\"[^\"]*\\$" + shown + "\"", web.Html);
            Assert.Contains("width:150px", web.Input(shown));
        }
    }
}
