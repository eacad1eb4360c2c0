/*
 * Drives the purchase bill page and the stock, purchase record, transfer and warehouse pages,
 * checking the stored rows in purchaseinv, stock, debitcredit and stocktransferhist as well as the
 * HTML. Bill keeps one client, a new supplier, location and product, and the bill number read back
 * after each posted line. NewBill creates those records before adding lines. StockOf and Ledger
 * reduce a stock row and a bill's two ledger rows to strings that the tests compare exactly.
 * Transfer seeds a source stock row, and optionally a target row, before posting one transfer.
 */
using System;
using System.Globalization;
using System.Threading.Tasks;
using Xunit;
using static Online.Tests.WebFormsClient;

namespace Online.Tests
{
    // Purchase bills, the purchase record, stock lists, stock transfers and their history.
    public class PurchaseStockTests
    {
        // Quantity, purchase price, previous purchase price and unit of a stock row.
        private static object StockOf(int product, int account) =>
            Scalar("select string_agg(concat_ws(' ', finalquantity, purchaseprice::numeric(9,2), prvpur::numeric(9,2), unit), ';') from stock"
                + " where productid = @p and accountid = @a", ("p", product), ("a", account));

        // Supplier credited and location debited with the total, under one voucher.
        private static void Ledger(Bill b, int total) => Assert.Matches($"^{b.SupId}:{total}/0#(\\d+) {b.LocId}:0/{total}#\\1$", (string)Scalar(
            "select string_agg(accountid || ':' || credit || '/' || debit || '#' || voucherno, ' ' order by id) from debitcredit where purid = @b and accountid in (@s, @l)", ("b", b.No), ("s", b.SupId), ("l", b.LocId)));

        /// <summary>
        /// One purchase bill in progress: its own client and session, unique supplier, location and
        /// product names, their ids once NewBill fills them, and the bill number after the latest
        /// line.
        /// </summary>
        private class Bill
        {
            public WebFormsClient Web = new WebFormsClient();
            public string Sup = Unique("sup"), Loc = Unique("loc"), Prd = Unique("prd");
            public int SupId, LocId, PrdId, No;
            /// <summary>
            /// Posts one line for the bill's supplier, location and product with unit Pcs and sale
            /// price 150. A field named by the caller is overwritten with text, for the validation
            /// cases.
            /// </summary>
            public async Task Add(string qty, string price, string field = null, string text = "")
            {
                var form = Web.Form(("cmbAccount", Sup), ("cmbProjectId", Loc), ("cmbItems", Prd), ("cmbUnit", "Pcs"), ("txtQty", qty), ("txtPurchase", price), ("txtSale", "150"));
                if (field != null) form[Web.Name(field)] = text;
                await Web.Post(Web.Name("ASPxButton1"), form);
                // The number is reread after every post; int.TryParse leaves No at 0 when the box
                // is empty or not a number.
                int.TryParse(Attr(Web.Input("txtBillNo"), "value"), out No);
            }
        }

        // A new bill with a new supplier, location and product, and the lines given.
        private static async Task<Bill> NewBill(params (string qty, string price)[] lines)
        {
            var b = new Bill();
            // Account and Product return the new ids that the stock and ledger queries filter by.
            b.SupId = Account(b.Sup); b.LocId = Account(b.Loc); b.PrdId = Product(b.Prd);
            await b.Web.NewUser("pur");
            // New bills start on the page with Id=1, while a saved bill is reopened on the page
            // without it.
            await b.Web.Get("frmProductsDetail.aspx?Id=1");
            foreach (var (qty, price) in lines) await b.Add(qty, price);
            return b;
        }

        [Fact]
        public async Task FirstLineOpensTheBillWithItsLedgerAndStock()
        {
            var b = await NewBill();
            // Before the first line, the bill number box is disabled and ASPxButton3, which later
            // loads a bill by number, is absent.
            Assert.Contains("disabled", b.Web.Input("txtBillNo"));
            Assert.DoesNotContain("ASPxButton3", b.Web.Html);
            await b.Add("10", "100");
            // Saving the first line creates the bill with its supplier and location, the 10 × 100
            // = 1000 ledger pair, and a stock row whose previous price equals the first price.
            Assert.Equal(1L, Scalar("select count(*) from purchaseinv where id = @b and accountid = @s and accountid1 = @l", ("b", b.No), ("s", b.SupId), ("l", b.LocId)));
            Ledger(b, 1000);
            Assert.Equal("10 100.00 100.00 Pcs", StockOf(b.PrdId, b.LocId));
            // The grid row shows the product, quantity, purchase price, sale price and amount.
            Assert.Contains("<td>" + b.Prd + "</td><td>10</td><td>100</td><td>150</td><td>1000</td>", b.Web.Row(b.Prd));
        }

        [Fact]
        public async Task SecondPurchaseAveragesThePrice()
        {
            var b = await NewBill(("10", "100"), ("5", "130"));
            // The stock price is the weighted average (10 × 100 + 5 × 130) / 15 = 1650 / 15 = 110,
            // and the previous price stays 100. The ledger holds one pair for the bill total of
            // 1650, not one pair per line.
            Assert.Equal("15 110.00 100.00 Pcs", StockOf(b.PrdId, b.LocId));
            Ledger(b, 1650);
        }

        [Fact]
        public async Task PriceWithDecimalsIsStored()
        {
            var b = await NewBill(("4", "12.5"));
            // 4 × 12.5 = 50 is a whole total, so Ledger's integer pattern still matches.
            Assert.Equal("4 12.50 12.50 Pcs", StockOf(b.PrdId, b.LocId));
            Ledger(b, 50);
        }

        [Fact]
        public async Task RemovingALineOfAnOpenedBillTakesItOutOfStock()
        {
            var b = await NewBill(("10", "100"), ("5", "130"));
            var web = b.Web;
            await web.Get("frmProductsDetail.aspx");
            // The bill is reopened by number on the page without Id, which must bring back its
            // supplier.
            await web.Post(web.Name("ASPxButton3"), web.Form(("txtBillNo", b.No.ToString())));
            Assert.Equal(b.Sup, Attr(web.Input("cmbAccount"), "value"));
            // The 650 row is the 5 × 130 line.
            await web.PostBack(web.Row("650"), "Select\\$\\d+");
            await web.Post(web.Name("ASPxButton2"));

            // Removing it returns the stock to the first line alone: quantity and purchased
            // quantity 10, price back to 100, ledger total 1000, and no row left showing 650, for
            // which Row gives an empty string.
            Assert.Equal("10 100.00 100.00 Pcs", StockOf(b.PrdId, b.LocId));
            Assert.Equal(10, Scalar("select quantitypurchase from stock where productid = @p and accountid = @a", ("p", b.PrdId), ("a", b.LocId)));
            Ledger(b, 1000);
            Assert.Equal("", web.Row("650"));
        }

        [Theory]
        [InlineData("txtQty")]
        [InlineData("cmbAccount")]
        [InlineData("cmbProjectId")]
        [InlineData("txtPurchase", "ten")]
        public async Task EmptyOrNonNumericFieldIsHighlightedAndNothingIsStored(string field, string text = "")
        {
            var b = await NewBill();
            var bills = Scalar("select count(*) from purchaseinv");
            // Each case blanks one field, or puts ten in the price. The line must be refused with
            // the field highlighted, no new bill and no stock row, which StockOf reports as DBNull
            // because string_agg over no rows is null.
            await b.Add("3", "10", field, text);
            Assert.Contains(Coral, b.Web.Input(field));
            Assert.Equal(bills, Scalar("select count(*) from purchaseinv"));
            Assert.IsType<DBNull>(StockOf(b.PrdId, b.LocId));
        }

        [Fact]
        public async Task PurchaseRecordListsThePurchasesOfTheRange()
        {
            string sup = Unique("sup"), now = Unique("prd"), old = Unique("prd");
            int supId = Account(sup);
            // Each purchase is written as an invoice and its detail line in one statement, with
            // the CTE passing the new invoice id along. One is dated now at UTC plus five hours,
            // the other at an old fixed time.
            foreach (var (prd, date) in new[] { (now, DateTime.UtcNow.AddHours(5)), (old, new DateTime(2011, 3, 4, 10, 0, 0)) })
                Scalar("with i as (insert into purchaseinv (uvwid, date, acaid, total, tranid, statusid, accountid, rate, accountid1) values (0, @d, 0, 0, 0, 0, @s, 1, 0) returning id)"
                    + " insert into productdetail (uvwid, productid, purchaseprice, sellprice, quantity, purchaseinvid, sell2) select 0, @p, 20, 25, 3, id, 0 from i",
                    ("d", date), ("s", supId), ("p", Product(prd)));
            var web = new WebFormsClient();
            await web.NewUser("rec");
            await web.Get("frmPurchaseRecord.aspx");
            // The default range must run from that UTC plus five hours day to the next day. The
            // current purchase is then listed with amount 3 × 20 = 60, and the old one is not.
            foreach (var (box, day) in new[] { ("ASPxDateEdit1", 0), ("ASPxDateEdit2", 1) })
                Assert.Equal(DateTime.UtcNow.AddHours(5).Date.AddDays(day), DateTime.Parse(Attr(web.Input(box), "value"), CultureInfo.InvariantCulture));
            Assert.Contains("<td>" + sup + "</td><td>" + now + "</td><td>3</td><td>20</td><td>25</td><td>60</td>", web.Row(now));
            Assert.DoesNotContain(old, web.Html);

            // Moving the start date back to the old purchase's day brings it in, with its date as
            // the first cell.
            await web.Post(web.Name("ASPxDateEdit1"), web.Form(("ASPxDateEdit1", "2011-03-04")));
            Assert.Contains("<td>2011-03-04</td><td>" + sup + "</td>", web.Row(old));
        }

        [Fact]
        public async Task BuyStockListsTheStockOfTheChosenLocation()
        {
            string loc = Unique("loc"), prd = Unique("prd"), other = Unique("prd");
            // Two stock rows at different locations; only the chosen location's row may be listed.
            Stock(Product(prd), Account(loc), 7, 40, 150);
            Stock(Product(other), Account(Unique("loc")), 9, 40, 150);
            var web = new WebFormsClient();
            await web.NewUser("buy");
            await web.Get("StockMgmt/frmBuyStock.aspx");
            await web.Post(web.Name("ASPxComboBox2"), web.Form(("ASPxComboBox2", loc)));
            Assert.Contains("<td>" + prd + "</td><td>Pcs</td><td>7</td><td>40</td><td>150</td>", web.Row(prd));
            Assert.DoesNotContain(other, web.Html);
        }

        [Fact]
        public async Task StockPageStartsOnTheUserAndListsItsLocationsStock()
        {
            var web = new WebFormsClient();
            string user = await web.NewUser("stk");
            // The new user's id ties the location account to that user. The page must start on
            // that user and list only that location's stock.
            int userId = Id("select id from uvw where unm = @u", ("u", user));
            string loc = Unique("loc"), prd = Unique("prd"), other = Unique("prd");
            Stock(Product(prd), Account(loc, user: userId), 4, 30, 150);
            Stock(Product(other), Account(Unique("loc")), 4, 30, 150);
            await web.Get("frmStock.aspx");
            Assert.Equal(user, Attr(web.Input("ASPxComboBox1"), "value"));
            Assert.Contains("<td>" + prd + "</td><td>" + loc + "</td><td>4</td><td>30</td><td>150</td>", web.Row(prd));
            Assert.DoesNotContain(other, web.Html);
        }

        // Sends qty of a stock row of 10 at 100 to a new location, which may already hold targetQty at 120.
        private static async Task<(WebFormsClient, int, int, int, int, string)> Transfer(string qty, int? targetQty)
        {
            string prd = Unique("prd"), from = Unique("loc"), to = Unique("loc");
            int prdId = Product(prd), fromId = Account(from), toId = Account(to);
            // The source row id is returned for the history checks, and the target name is
            // returned because the history stores it as text.
            int stock = Stock(prdId, fromId, 10, 100, 150);
            if (targetQty != null) Stock(prdId, toId, targetQty.Value, 120, 150);
            var web = new WebFormsClient();
            await web.NewUser("trf");
            await web.Get("StockMgmt/frmStockTransfer.aspx");
            // The item combo text is the product plus the source location, and the target is
            // chosen by name.
            await web.Post(web.Name("ASPxButton1"), web.Form(("cmbItems", prd + " - " + from), ("cmbToStock", to), ("txtQty", qty)));
            return (web, prdId, fromId, toId, stock, to);
        }

        [Theory]
        [InlineData(null, "4 100.00 100.00 Pcs")]
        [InlineData(10, "14 114.29 120.00 Pcs")]
        public async Task TransferMovesTheQuantityToTheTargetRow(int? targetQty, string target)
        {
            // Moving 4 of 10 leaves 6 at the source. With no target row, a new one gets 4 at 100.
            // With 10 at 120 already there, the price becomes (10 × 120 + 4 × 100) / 14 = 1600 /
            // 14 = 114.29 and the previous price 120.
            var (web, prd, from, to, stock, toName) = await Transfer("4", targetQty);
            Assert.Equal("6 100.00 100.00 Pcs", StockOf(prd, from));
            Assert.Equal(target, StockOf(prd, to));
            Assert.Equal(1L, Scalar("select count(*) from stocktransferhist where stockid = @s and sentqty = 4 and tostock = @t", ("s", stock), ("t", toName)));
            // The grid shows the target with its new quantity, the first word of the expected
            // stock string.
            Assert.Contains("<td>" + toName + "</td><td>" + target.Split(' ')[0] + "</td>", web.Html);
        }

        [Theory]
        [InlineData("0")]
        [InlineData("11")]
        public async Task RefusedTransferQuantityChangesNothing(string qty)
        {
            // 0, and 11 (above the 10 in stock), must leave the source untouched, create no target
            // row and write no history.
            var (_, prd, from, to, stock, _) = await Transfer(qty, null);
            Assert.Equal("10 100.00 100.00 Pcs", StockOf(prd, from));
            Assert.IsType<DBNull>(StockOf(prd, to));
            Assert.Equal(0L, Scalar("select count(*) from stocktransferhist where stockid = @s", ("s", stock)));
        }

        [Fact]
        public async Task TransferHistoryListsTheTransfersOfTheRange()
        {
            string prd = Unique("prd"), loc = Unique("loc"), today = Unique("to"), old = Unique("to");
            int stock = Stock(Product(prd), Account(loc), 10, 100, 150);
            // Two history rows for the same stock, one today and one old; the default range lists
            // only today's.
            foreach (var (to, date) in new[] { (today, DateTime.Now.Date), (old, new DateTime(2012, 1, 2)) })
                Scalar("insert into stocktransferhist (qty, date, fromaccid, toaccid, stockid, userid, sentqty, tostock) values (0, @d, 0, 0, @s, 0, 3, @t)",
                    ("d", date), ("s", stock), ("t", to));
            var web = new WebFormsClient();
            await web.NewUser("hst");
            await web.Get("StockMgmt/frmStockTrfHist.aspx");
            Assert.Contains("<td>" + prd + "</td><td>" + loc + "</td><td>" + today + "</td><td>3</td>", web.Row(today));
            Assert.DoesNotContain(old, web.Html);
            // Moving the start date back to just before the old transfer brings it in, dated in
            // its first cell.
            await web.Post(web.Name("ASPxDateEdit1"), web.Form(("ASPxDateEdit1", "2012-01-01")));
            Assert.Contains("<td>2012-01-02</td><td>" + prd + "</td>", web.Row(old));
        }

        [Theory]
        [InlineData("WareHouses.aspx", "Warehouses")]
        [InlineData("WareHousesFIFOView.aspx", "Warehouses (FIFO)")]
        public async Task WarehousePageOpens(string page, string title)
        {
            var web = new WebFormsClient();
            await web.NewUser("whs");
            // Get returns the page HTML, and each warehouse page must carry its own heading.
            Assert.Contains("<h2>" + title + "</h2>", await web.Get(page));
        }
    }
}
