/*
 * Exercises transfer bills, sending, receiving, line expenses and the transfer reports. Each test
 * seeds rows straight into PostgreSQL through the shared helpers and this file's Line, then drives
 * the pages as a freshly registered, signed-in user. It checks both the rendered HTML and the
 * stored rows. GridRow finds a grid row by its first cell. Select replays that row's Select
 * postback. Click posts a control with fields given by control ID. Names come from Unique, so rows
 * left by other runs don't match the queries.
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
    // Transfer bills, sending and receiving goods, and their expenses.
    public class TransferTests
    {
        // A line of 10 at rate 2 × price 50 with 4 of expanse, on a bill of its own.
        private static int Line(int product, int supplier, int destination, string status = "خرید", int? parent = null, DateTime? date = null) =>
            Id("with b as (insert into transferbill (billno, date) values ((select coalesce(max(billno), 0) + 1 from transferbill), now()) returning id)"
                + " insert into transfor (productid, uvwid, unit, qty, expanse, rate, traqty, price, date, status, projectid, transferbillid, transforid,"
                + " accountid, accountid1) select @p, 0, 'Rs', 10, 4, 2, 0, 50, @d, @s, 1, b.id, @t, @a, @a1 from b returning id", ("p", product),
                ("d", date ?? DateTime.Now), ("s", status), ("t", (object)parent ?? DBNull.Value), ("a", supplier), ("a1", destination));

        // The row of a grid (a detail grid too) whose first cell is the given Id; "" when none.
        private static string GridRow(WebFormsClient web, string grid, int id) => Regex.Match(WebUtility.HtmlDecode(web.Html),
            "<tr[^>]*" + grid + "','Select\\$\\d+'[^>]*>\\s*<td>" + id + "</td>(?:(?!</tr>).)*</tr>", RegexOptions.Singleline).Value;

        /// <summary>
        /// GridRow gives "" for a missing row, so PostBack's assertion fails the test there rather
        /// than posting some other row; the argument pattern accepts any row index.
        /// </summary>
        private static Task Select(WebFormsClient web, string grid, int id) => web.PostBack(GridRow(web, grid, id), "Select\\$\\d+");

        /// <summary>
        /// Click's target and every ID in the values go through Name, so each must exist on the
        /// current page or First throws. A submit button is posted as name=value and any other
        /// control as __EVENTTARGET.
        /// </summary>
        private static Task Click(WebFormsClient web, string id, params (string, string)[] values) => web.Post(web.Name(id), web.Form(values));

        /// <summary>
        /// Yields null when the input has no value attribute.
        /// </summary>
        private static string Value(WebFormsClient web, string id) => Attr(web.Input(id), "value");

        /// <summary>
        /// Seeds a bill and a gap in bill numbers, then adds lines on a new bill. It checks header
        /// locking, a rejected quantity and the ledger rows, then deletes one moved line and one
        /// unmoved line.
        /// </summary>
        [Fact]
        public async Task BillLinesAreStoredWithTheirLedgerAndAnUnmovedLineIsDeleted()
        {
            var web = new WebFormsClient();
            await web.NewUser("bil");
            string s = Unique("sup"), d = Unique("dst"), p = Unique("prd");
            int sup = Account(s), dst = Account(d), prd = Product(p);
            Line(prd, sup, dst);
            // Bill numbers with a gap, as after a deleted bill: the next bill follows the highest.
            Scalar("insert into transferbill (billno, date) select max(billno) + 2, now() from transferbill");
            // Read after the gap row: if the highest bill was 7, the gap row is 9 and the page
            // must give 10.
            int bill = Id("select max(billno) + 1 from transferbill");

            await web.Get("frmRufProducts.aspx?id=1");
            await Click(web, "cmbItems", ("cmbItems", p));
            // Choosing the product posts back and fills in the price of the line seeded by Line.
            Assert.Equal("50", Value(web, "txtPrice"));
            // Prices are checked in the ledger rows queried below: the supplier's credit is qty ×
            // price, 10 × 7.5 = 75. The rate of 2 does not enter it.
            await Click(web, "ASPxButton1", ("cmbAccount", s), ("ASPxComboBox1", d), ("txtPurDetail0", "bill"), ("txtQty", "10"), ("txtCurRate", "2"), ("txtPrice", "7.5"));
            Assert.Equal(bill.ToString(), Value(web, "txtBillNo"));
            // Once the bill has a line, its header fields are rendered disabled.
            Assert.All(new[] { "cmbAccount", "ASPxComboBox1", "txtPurDetail0" }, locked => Assert.Contains("disabled", web.Input(locked)));
            // The quantity "3x" is not a number, so the box is marked in coral; the count below
            // shows no line was stored.
            await Click(web, "ASPxButton1", ("cmbItems", p), ("txtQty", "3x"), ("txtCurRate", "1"), ("txtPrice", "9"));
            Assert.Contains(Coral, web.Input("txtQty"));
            await Click(web, "cmbItems", ("cmbItems", p));
            // The product now shows 7.5, the price just used, not the seeded 50.
            Assert.Equal("7.5", Value(web, "txtPrice"));
            // A purchase bill's ledger row under the number that the next line gets.
            Scalar("insert into debitcredit (uvwid, date, acaid, credit, debit, entrytype, accountid, purid, voucherno, rate, saleinvid, stockid)"
                + " select 0, now(), 0, 0, 0, 'Double', 0, last_value + 1, 0, 0, 0, 0 from transfor_id_seq");
            // Fields not given keep the values the last page rendered, the product among them.
            // This line's credit is 3 × 9 = 27.
            await Click(web, "ASPxButton1", ("txtQty", "3"), ("txtCurRate", "1"), ("txtPrice", "9"));

            // The query filters the ledger on the supplier's account, so the seeded row on account
            // 0 never appears in it.
            string lines = "select string_agg(t.qty || '×' || c.credit, ' ' order by t.id) from transfor t join transferbill b on b.id = t.transferbillid"
                + " join debitcredit c on c.purid = t.id where b.billno = @b and t.status = 'خرید' and t.accountid = @s and t.accountid1 = @d and c.accountid = @s";
            var args = new (string, object)[] { ("b", bill), ("s", sup), ("d", dst) };
            Assert.Equal("10×75 3×27", Scalar(lines, args));
            // second - 1 is taken to be the bill's first line, relying on the two lines getting
            // consecutive ids.
            int second = Id("select max(id) from transfor where productid = @p", ("p", prd));

            // A line already sent on is kept.
            Scalar("update transfor set traqty = 1 where id = @i", ("i", second - 1));
            // ASPxButton4 deletes the selected line; with traqty now 1 this line must survive.
            await Select(web, "ASPxGridView1", second - 1);
            await web.Post(web.Name("ASPxButton4"));
            await Select(web, "ASPxGridView1", second);
            await web.Post(web.Name("ASPxButton4"));
            Assert.Equal("10×75", Scalar(lines, args));
            // Exactly one ledger row with the deleted line's purid is left, and it has entry type
            // Double.
            Assert.Equal("Double", Scalar("select string_agg(entrytype, ' ') from debitcredit where purid = @i", ("i", second)));
            Assert.Equal("", GridRow(web, "ASPxGridView1", second));
            Assert.NotEqual("", GridRow(web, "ASPxGridView1", second - 1));
        }

        /// <summary>
        /// With known true, the seeded line's bill is loaded by number and extended. With false, a
        /// number taken to be unused is entered and must be refused.
        /// </summary>
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public async Task ExistingBillIsLoadedAndExtendedButAnUnknownNumberIsRefused(bool known)
        {
            var web = new WebFormsClient();
            await web.NewUser("old");
            string s = Unique("sup"), d = Unique("dst"), p = Unique("prd");
            int sup = Account(s), dst = Account(d), prd = Product(p);
            // Line gives the transfor id, so its bill number is looked up through the join.
            int bill = Id("select b.billno from transfor t join transferbill b on b.id = t.transferbillid where t.id = @i", ("i", Line(prd, sup, dst)));

            await web.Get("frmRufProducts.aspx?id=2");
            await Click(web, "ASPxButton5", ("txtBillNo", known ? bill.ToString() : "987654"));
            // A loaded bill fills both accounts (s followed by d); an unknown one leaves both
            // empty, giving "".
            Assert.Equal(known ? s + d : "", Value(web, "cmbAccount") + Value(web, "ASPxComboBox1"));
            await Click(web, "ASPxButton1", ("cmbItems", p), ("txtQty", "2"), ("txtCurRate", "1"), ("txtPrice", "5"));
            // Known: the seeded line plus the new one, 2. Unknown: nothing is added to that bill,
            // so 1.
            Assert.Equal(known ? 2L : 1L, Scalar("select count(*) from transfor t join transferbill b on b.id = t.transferbillid where t.productid = @p"
                + " and b.billno = @b and t.accountid = @s and t.accountid1 = @d", ("p", prd), ("b", bill), ("s", sup), ("d", dst)));
            Assert.Equal(!known, web.Input("txtBillNo").Contains(Coral));
        }

        /// <summary>
        /// On the send page, the source and destination may not be the same account. A line of 10
        /// sends 4, and a second send of 7 exceeds the 6 left and stores nothing.
        /// </summary>
        [Fact]
        public async Task SendMovesPartOfALineWithItsExpenseAndRefusesMoreThanIsLeft()
        {
            var web = new WebFormsClient();
            await web.NewUser("snd");
            string s = Unique("sup"), d = Unique("dst"), x = Unique("exp"), p = Unique("prd");
            int dst = Account(d), exp = Account(x), line = Line(Product(p), Account(s), dst);

            await web.Get("transfer.aspx?id=1");
            await Select(web, "ASPxGridView1", line);
            // The same account on both sides marks the destination box in coral; the counts below
            // show nothing was stored.
            await Click(web, "ASPxButton1", ("ASPxComboBox2", s), ("ASPxComboBox1", s), ("txtQty", "4"));
            Assert.Contains(Coral, web.Input("ASPxComboBox1"));
            // The box is ticked through its own postback before the expense fields are posted.
            await Click(web, "checkBoxStock", ("checkBoxStock", "on"));
            var form = new[] { ("ASPxComboBox2", s), ("ASPxComboBox1", d), ("txtQty", "4"), ("txtQty0", "3"), ("cmbUnit", "$"), ("txtCurRate", "1.5"),
                ("cmbExpanse", x), ("txtPurDetail", "truck") };
            await Click(web, "ASPxButton1", form);
            // 10 - 4 = 6 remain, so 7 must be refused.
            form[2] = ("txtQty", "7");
            await Click(web, "ASPxButton1", form);

            Assert.Equal(4, Scalar("select traqty from transfor where id = @i", ("i", line)));
            Assert.Equal(1L, Scalar("select count(*) from transfor where transforid = @i", ("i", line)));
            // The sent row carries qty 4, no moved quantity of its own, and the line's expanse of
            // 4.
            int sent = Id("select id from transfor where transforid = @i and status = 'ٹرانسفر' and qty = 4 and traqty = 0 and accountid1 = @d and expanse = 4",
                ("i", line), ("d", dst));
            // 3 × 1.5 × the 4 sent
            Assert.Equal(1L, Scalar("select count(*) from expansedetail e join debitcredit c on c.expid = e.id where e.transforid = @t and e.accountid = @x"
                + " and e.expanse = 3 and e.currency = '$' and e.detail = @n and c.accountid = @x and c.credit = 18", ("t", sent), ("x", exp), ("n", p + "-truck")));
            // The sent row appears in the grid after the post.
            Assert.NotEqual("", GridRow(web, "ASPxGridView1", sent));
        }

        /// <summary>
        /// Two receives are made on a seeded line that already has an expense. Each is booked at
        /// its own landed price, both on one purchase bill, and the destination's stock averages
        /// the two.
        /// </summary>
        [Fact]
        public async Task ReceiveBooksTheGoodsInAtTheWeightedAveragePrice()
        {
            var web = new WebFormsClient();
            await web.NewUser("rcv");
            string s = Unique("sup"), d = Unique("dst"), x = Unique("exp");
            int sup = Account(s), dst = Account(d), exp = Account(x), prd = Product(Unique("prd")), line = Line(prd, sup, dst);
            // An expense of 5 at rate 2, which adds 10 to the landed price of every receive.
            Scalar("insert into expansedetail (transforid, accountid, uvwid, expanse, rate, date) values (@t, @x, 0, 5, 2, now())", ("t", line), ("x", exp));
            // The receive runs with the product's desc1 null.
            Scalar("update product set desc1 = null where id = @p", ("p", prd));

            await web.Get("transfer.aspx?id=2");
            // The receive page shows its own quantity label.
            Assert.Contains(">پہنچ تعداد</label>", web.Html);
            await Select(web, "ASPxGridView1", line);
            await Click(web, "checkBoxStock", ("checkBoxStock", "on"));
            // First receive: 5 units, an expense of 3 at rate 1, giving 4 + 10 + 3 + 100 = 117.
            await Click(web, "ASPxButton1", ("ASPxComboBox2", s), ("ASPxComboBox1", d), ("txtQty", "5"), ("txtQty0", "3"), ("txtCurRate", "1"),
                ("cmbExpanse", x), ("txtSalePr", "150.5"));
            // Second receive: 1 unit, an expense of 2, giving 4 + 10 + 2 + 100 = 116.
            await Click(web, "ASPxButton1", ("ASPxComboBox2", s), ("ASPxComboBox1", d), ("txtQty", "1"), ("txtQty0", "2"), ("txtCurRate", "1"), ("cmbExpanse", x));

            // The line's expanse 4 + its expenses 5 × 2 + this receive's 3 × 1 + rate 2 × price 50; one purchase bill for both receives.
            Assert.Equal("5×117 1×116 @" + sup + ">" + dst, Scalar("select string_agg(pd.quantity || '×' || pd.purchaseprice, ' ' order by t.id)"
                + " || ' @' || min(i.accountid) || '>' || max(i.accountid1) from transfor t join productdetail pd on pd.transfid = t.id"
                + " join purchaseinv i on i.id = pd.purchaseinvid where t.transforid = @l and t.status = 'پہنچ' having count(distinct i.id) = 1", ("l", line)));
            // The first receive opens the destination's stock, the second averages in: (5 × 117 + 1 × 116) / 6.
            Assert.Equal("6×116.83", Scalar("select string_agg(finalquantity || '×' || purchaseprice, ' ') from stock"
                + " where productid = @p and accountid = @d and prvpur = 117", ("p", prd), ("d", dst)));
            // The line's moved quantity is the sum of both receives, 5 + 1.
            Assert.Equal(6, Scalar("select traqty from transfor where id = @i", ("i", line)));
        }

        /// <summary>
        /// An expense is entered on a line from the sale page. It must give a credit to the expense
        /// account and a debit to the destination under one voucher numbered past every existing
        /// one.
        /// </summary>
        [Fact]
        public async Task ExpenseOnALineIsCreditedToTheExpenseAndDebitedToTheDestination()
        {
            var web = new WebFormsClient();
            await web.NewUser("exp");
            string x = Unique("exp"), d = Unique("dst");
            int dst = Account(d), exp = Account(x), line = Line(Product(Unique("prd")), Account(Unique("sup")), dst);

            // A one-row voucher numbered ahead of the rest: the expense's voucher follows it.
            int ahead = Id("insert into debitcredit (uvwid, date, acaid, credit, debit, accountid, purid, voucherno, rate, saleinvid, stockid)"
                + " select 0, now(), 0, 0, 0, @x, 0, coalesce(max(voucherno), 0) + count(*) + 1, 0, 0, 0 from debitcredit returning voucherno", ("x", exp));

            await web.Get("StockMgmt/frmRufSale.aspx");
            await Select(web, "ASPxGridView1", line);
            // Selecting the line shows the destination account's id.
            Assert.Matches("lblStockId\">" + dst + "<", web.Html);
            await Click(web, "ASPxButton1", ("cmbAccount", x), ("txtQty", "3"), ("txtCurRate", "1.5"), ("txtPurDetail", "crane"));

            // 3 × 1.5 × the line's 10, credit and debit under one voucher.
            Assert.Equal(x + " 0-45 " + d + " 45-0", Scalar("select string_agg(a.name || ' ' || c.debit || '-' || c.credit, ' ' order by c.id) from debitcredit c"
                + " join account a on a.id = c.accountid join expansedetail e on e.id = c.expid where e.transforid = @t and e.expanse = 3 and e.detail = 'crane'"
                + " having count(distinct c.voucherno) = 1", ("t", line)));
            // The expense's voucher comes after the one seeded ahead.
            Assert.True(Id("select min(voucherno) from debitcredit c join expansedetail e on e.id = c.expid where e.transforid = @t", ("t", line)) > ahead);
            // The grid shows the destination and the per-unit expense, 3 × 1.5 = 4.5.
            Assert.Contains("<td>" + d + "</td><td>4.5</td>", GridRow(web, "ASPxGridView1", line));
        }

        /// <summary>
        /// The line is selected and then deleted before the expense is posted. The page must fail
        /// and leave no expense rows.
        /// </summary>
        [Fact]
        public async Task ExpenseOnALineDeletedMeanwhileStoresNothing()
        {
            var web = new WebFormsClient();
            await web.NewUser("exq");
            string x = Unique("exp");
            int exp = Account(x), line = Line(Product(Unique("prd")), Account(Unique("sup")), Account(Unique("dst")));

            await web.Get("StockMgmt/frmRufSale.aspx");
            await Select(web, "ASPxGridView1", line);
            Scalar("delete from transfor where id = @t", ("t", line));
            // Read asserts a success status, so an error response from the page surfaces as a
            // thrown assertion.
            await Assert.ThrowsAnyAsync<Exception>(() => Click(web, "ASPxButton1", ("cmbAccount", x), ("txtQty", "3"), ("txtCurRate", "1.5")));
            Assert.Equal(0L, Scalar("select count(*) from expansedetail where transforid = @t", ("t", line)));
        }

        /// <summary>
        /// The expense report lists the line with its product, and the expense with its fields.
        /// </summary>
        [Fact]
        public async Task ExpenseDetailListsLinesAndTheirExpenses()
        {
            var web = new WebFormsClient();
            await web.NewUser("exd");
            string x = Unique("exp"), p = Unique("prd");
            int line = Line(Product(p), Account(Unique("sup")), Account(Unique("dst")));
            int e = Id("insert into expansedetail (transforid, accountid, uvwid, detail, expanse, currency, rate, date)"
                + " values (@t, @x, 0, 'loading', 5, 'Rs', 2, now()) returning id", ("t", line), ("x", Account(x)));

            await web.Get("StockMgmt/trfExpDetail.aspx");
            Assert.Contains("<td>" + line + "</td><td>" + p + "</td>", web.Html);
            // The last cell is expanse × rate, 5 × 2 = 10.
            Assert.Contains("<td>" + e + "</td><td>" + line + "</td><td>" + x + "</td><td>loading</td><td>5</td><td>Rs</td><td>2</td><td>10</td>", web.Html);
        }

        /// <summary>
        /// The default report range covers one day. Lines in it are listed and older lines are not.
        /// A child move of a listed line appears in the detail grid.
        /// </summary>
        [Fact]
        public async Task PurchaseTransferDetailShowsTodaysLinesWithTheirMoves()
        {
            var web = new WebFormsClient();
            await web.NewUser("ptd");
            // The site's day is taken as UTC + 5 hours, cut to the date.
            var from = DateTime.UtcNow.AddHours(5).Date;
            string d = Unique("dst");
            int prd = Product(Unique("prd")), sup = Account(Unique("sup")), dst = Account(d);
            // One line falls inside the day at 1:00 and one falls two days earlier.
            int line = Line(prd, sup, dst, date: from.AddHours(1)), old = Line(prd, sup, dst, date: from.AddDays(-2));
            // A move whose parent is the listed line, dated 2:00 the same day.
            int move = Line(prd, sup, dst, "ٹرانسفر", line, from.AddHours(2));

            await web.Get("StockMgmt/frmPurcTransDetail.aspx");
            // The default range runs from that midnight to the next.
            Assert.Equal(from.ToString("s") + from.AddDays(1).ToString("s"), Value(web, "ASPxDateEdit1") + Value(web, "ASPxDateEdit2"));
            Assert.NotEqual("", GridRow(web, "ASPxGridView2", line));
            Assert.Equal("", GridRow(web, "ASPxGridView2", old));
            // The detail grid shows the move's date in invariant format, its status, qty 10 and
            // the destination's name.
            Assert.Contains("<td>" + from.AddHours(2).ToString(CultureInfo.InvariantCulture) + "</td><td>ٹرانسفر</td><td>10</td><td>" + d + "</td>",
                GridRow(web, "ASPxGridView3", move));
        }

        /// <summary>
        /// A line is chained to a send and then a receive; the page lists only the received row.
        /// </summary>
        [Fact]
        public async Task ReceivedStockListsOnlyReceivedLines()
        {
            var web = new WebFormsClient();
            await web.NewUser("rst");
            string p = Unique("prd");
            int prd = Product(p), sup = Account(Unique("sup")), dst = Account(Unique("dst")), line = Line(prd, sup, dst);
            int sent = Line(prd, sup, dst, "ٹرانسفر", line), received = Line(prd, sup, dst, "پہنچ", sent);

            await web.Get("StockMgmt/frmReceivedStock.aspx");
            // Product name, qty 10, price 50 and expanse 4, as Line seeds them.
            Assert.Contains("<td>" + p + "</td><td>10</td><td>50</td><td>4</td>", GridRow(web, "ASPxGridView1", received));
            Assert.Equal("", GridRow(web, "ASPxGridView1", sent) + GridRow(web, "ASPxGridView1", line));
        }
    }
}
