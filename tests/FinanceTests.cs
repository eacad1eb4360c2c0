/*
 * Exercises the finance pages end to end: rows are seeded into debitcredit and the account tables
 * through Scalar, pages are driven through WebFormsClient posts, and results are checked both in
 * stored rows and in the HTML. The currency voucher tests share Voucher, which fills and saves the
 * voucher form, and the Rows query, which flattens a voucher's rows into one comparable string.
 * The ledger tests read the report viewer's table through Report. Names and descriptions come from
 * Unique, and every check filters by them.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;
using static Online.Tests.WebFormsClient;

namespace Online.Tests
{
    // Balance sheet, currency vouchers, the account ledger and the daily ledger.
    public class FinanceTests
    {
        /// <summary>
        /// Stores one ledger line for an account with the given debit, credit, currency and
        /// description at rate 1; the other reference columns get 0.
        /// </summary>
        private static void Entry(object account, DateTime date, int debit, int credit, string currency, string desc = "") =>
            Scalar("insert into debitcredit (uvwid, date, acaid, debit, credit, accountid, currency, description, purid, voucherno, rate, saleinvid, stockid)"
                + " values (0, @dt, 0, @d, @c, @a, @cur, @desc, 0, 0, 1, 0, 0)", ("dt", date), ("d", debit), ("c", credit), ("a", account), ("cur", currency), ("desc", desc));

        // The report viewer's rows, one string of cells per row.
        private static string[] Report(WebFormsClient web) =>
            Regex.Matches(Regex.Match(web.Html, "class=\"dxrd-rows\">(.*?)</table>", RegexOptions.Singleline).Groups[1].Value, "<tr>(.*?)</tr>", RegexOptions.Singleline)
                .Select(m => Regex.Replace(m.Groups[1].Value, "\\s+", "")).Skip(1).ToArray();

        [Fact]
        public async Task BalanceSheetListsTypeTotalsWithTheirAccountsByCurrency()
        {
            string type = Unique("typ"), a = Unique("a"), b = Unique("b");
            Scalar("insert into accounttype (accounts) values (@t)", ("t", type));
            object ida = Account(a, type), idb = Account(b, type);
            // In rupees, a holds 100 - 30 = 70 and b holds 5 - 25 = -20, so the type totals 50.
            // The dollar entry counts only once the currency combo is switched.
            Entry(ida, DateTime.Now, 100, 30, "Rs");
            Entry(idb, DateTime.Now, 5, 25, "Rs");
            Entry(idb, DateTime.Now, 9, 0, "$");
            var web = new WebFormsClient();
            await web.NewUser("bal");
            await web.Get("Finance/frmBalanceSheet.aspx");
            // Each balance is debit minus credit, and the type row sums its accounts.
            Assert.Contains("<td>" + type + "</td><td>50</td>", web.Html);
            Assert.Contains("<td>" + ida + "</td><td>" + a + "</td><td>70</td>", web.Html);
            Assert.Contains("<td>" + idb + "</td><td>" + b + "</td><td>-20</td>", web.Html);

            // In dollars, a has no entries and shows 0, while b and the type both show 9.
            await web.Post(web.Name("cmbCurrency"), web.Form(("cmbCurrency", "$")));
            Assert.Contains("<td>" + type + "</td><td>9</td>", web.Html);
            Assert.Contains("<td>" + ida + "</td><td>" + a + "</td><td>0</td>", web.Html);
            Assert.Contains("<td>" + idb + "</td><td>" + b + "</td><td>9</td>", web.Html);
        }

        /// <summary>
        /// Creates two accounts, opens the voucher page as a new user and saves one voucher: 100
        /// dollars at rate 280 for account a, set against b in rupees, with a unique description so
        /// the rows can be found later. The rate is posted alone first, and the page must already
        /// show the total 100 × 280 = 28000 before the save. Returns the client and the three
        /// names.
        /// </summary>
        private static async Task<(WebFormsClient, string, string, string)> Voucher(string entryType)
        {
            string a = Unique("cur"), b = Unique("cash"), desc = Unique("v");
            Account(a);
            Account(b);
            var web = new WebFormsClient();
            await web.NewUser("cv");
            await web.Get("Finance/frmCurrencyPurchase.aspx");
            await web.Post(web.Name("txtRate"), web.Form(("txtDebit", "100"), ("txtRate", "280")));
            Assert.Equal("28000", Attr(web.Input("txtTotal"), "value"));
            await web.Post(web.Name("ASPxButton1"), web.Form(("cmbEntryType", entryType), ("cmbAccount", a), ("cmbCurrency2", "$"),
                ("txtDebit", "100"), ("txtRate", "280"), ("cmbAccount2", b), ("cmbCurrency", "Rs"), ("cmbType", "وصول"), ("txtDesc", desc),
                ("ASPxDateEdit1", DateTime.Today.ToString("yyyy-MM-dd"))));
            return (web, a, b, desc);
        }

        /// <summary>
        /// Flattens the rows with a given description into one string per voucher number, ordered
        /// by row id. Scalar takes the first string, so both rows match the expected text only when
        /// they were stored under one number.
        /// </summary>
        private const string Rows = "select string_agg(a.name || ' ' || d.currency || ' ' || d.debit || ' ' || d.credit || ' ' || d.entrytype || ' ' || d.type, ',' order by d.id)"
            + " from debitcredit d join account a on a.id = d.accountid where d.description = @d group by d.voucherno";

        [Theory]
        [InlineData("خرید", "$ 100 0", "Rs 0 28000")]
        [InlineData("فروخت", "$ 0 100", "Rs 28000 0")]
        public async Task VoucherStoresBothSidesUnderOneNumberAndIsListed(string entryType, string first, string second)
        {
            // A row already holds the number that half the row count plus one gives.
            Scalar("insert into debitcredit (uvwid, date, acaid, debit, credit, accountid, purid, voucherno, rate, saleinvid, stockid)"
                + " select 0, now(), 0, 1, 0, 0, 0, (count(*) + 1) / 2 + 1, 1, 0, 0 from debitcredit");
            // With 10 rows the insert writes (10 + 1) / 2 + 1 = 6 by integer division, and the
            // resulting 11 rows give 11 / 2 + 1 = 6 again. With 9 rows it writes (9 + 1) / 2 + 1 =
            // 6, and 10 / 2 + 1 = 6 follows. The check below, that the voucher's highest number
            // has exactly two rows, therefore fails if the page picks that number.
            var (web, a, b, desc) = await Voucher(entryType);
            Assert.EndsWith("/Finance/frmCurrencyPurchase.aspx", web.Url);
            // The first entry type debits the dollar account 100 and credits the cash account
            // 28000 rupees; the second swaps debit and credit on both sides. Both rows carry the
            // chosen entry type and the same type text.
            Assert.Equal(a + " " + first + " " + entryType + " وصول," + b + " " + second + " " + entryType + " وصول", Scalar(Rows, ("d", desc)));
            Assert.Equal(2L, Scalar("select count(*) from debitcredit where voucherno = (select max(voucherno) from debitcredit where description = @d)", ("d", desc)));
            // The date is stored as today's date with no time part.
            Assert.Equal(2L, Scalar("select count(*) from debitcredit where description = @d and date = @t", ("d", desc), ("t", DateTime.Today)));
            // The saved voucher appears in the list with its account and currency.
            Assert.Contains("<td>" + a + "</td><td>$</td>", web.Row(desc));
        }

        [Theory]
        [InlineData("خرید", " $ 50 0 ", " Rs 0 15000 ")]
        [InlineData("فروخت", " $ 0 50 ", " Rs 15000 0 ")]
        public async Task SelectedVoucherIsEditedInBothRows(string entryType, string first, string second)
        {
            string c = Unique("new"), edited = Unique("e");
            Account(c);
            var (web, a, b, desc) = await Voucher(entryType);
            // Selecting the grid row through its Select$n postback puts the form in edit mode with
            // the stored values loaded.
            await web.PostBack(web.Row(desc), "Select\\$\\d+");
            Assert.Matches("lblStatus\"[^>]*>Editing<", web.Html);
            Assert.Equal("Update", Attr(web.Input("ASPxButton1"), "value"));
            Assert.Equal("100", Attr(web.Input("txtDebit"), "value"));
            Assert.Equal(b, Attr(web.Input("cmbAccount2"), "value"));

            // The edit halves the amount and raises the rate, so the rows become 50 dollars and 50
            // × 300 = 15000 rupees. The second account becomes c and the description changes. The
            // expected pieces carry their own spaces because the names are glued straight onto
            // them.
            await web.Post(web.Name("ASPxButton1"), web.Form(("txtDebit", "50"), ("txtRate", "300"), ("cmbAccount2", c), ("txtDesc", edited)));
            Assert.Equal(a + first + entryType + " وصول," + c + second + entryType + " وصول", Scalar(Rows, ("d", edited)));
            // After the update the button returns to Save.
            Assert.Equal("Save", Attr(web.Input("ASPxButton1"), "value"));
        }

        [Theory]
        [InlineData("cmbAccount")]
        [InlineData("cmbCurrency")]
        [InlineData("cmbEntryType")]
        [InlineData("txtDebit")]
        [InlineData("txtRate")]
        public async Task EmptyFieldIsHighlightedAndNothingStored(string empty)
        {
            string a = Unique("a"), desc = Unique("x");
            Account(a);
            var web = new WebFormsClient();
            await web.NewUser("cve");
            await web.Get("Finance/frmCurrencyPurchase.aspx");
            var form = web.Form(("cmbEntryType", "خرید"), ("cmbAccount", a), ("cmbCurrency2", "Rs"), ("txtDebit", "10"), ("txtRate", "2"),
                ("cmbAccount2", a), ("cmbCurrency", "Rs"), ("txtDesc", desc));
            // Every field is filled and then exactly the one named by the theory data is blanked,
            // so each case checks a single validation.
            form[web.Name(empty)] = "";
            await web.Post(web.Name("ASPxButton1"), form);
            // The blank field carries the Coral marker, and no row with the description is stored.
            Assert.Contains(Coral, web.Input(empty));
            Assert.Equal(0L, Scalar("select count(*) from debitcredit where description = @d", ("d", desc)));
        }

        [Fact]
        public async Task VoucherWhoseSecondRowFailsKeepsNeitherRowAndSaysSo()
        {
            string a = Unique("a"), desc = Unique("x");
            Account(a);
            var web = new WebFormsClient();
            await web.NewUser("cvf");
            await web.Get("Finance/frmCurrencyPurchase.aspx");
            // 10000000 dollars fit an int, but the rupee side is 10000000 × 300 = 3000000000,
            // above int's 2147483647, so only the second row can fail. The status label must show
            // a message, and the zero count shows the first row was not kept either.
            await web.Post(web.Name("ASPxButton1"), web.Form(("cmbEntryType", "خرید"), ("cmbAccount", a), ("cmbCurrency2", "$"), ("txtDebit", "10000000"),
                ("txtRate", "300"), ("cmbAccount2", a), ("cmbCurrency", "Rs"), ("txtDesc", desc))); // 3e9 Rs: past an int
            Assert.Matches("lblStatus\"[^>]*>[^<]+<", web.Html);
            Assert.Equal(0L, Scalar("select count(*) from debitcredit where description = @d", ("d", desc)));
        }

        [Fact]
        public async Task AccountLedgerFromAllAccountsShowsTheRunningBalance()
        {
            string name = Unique("led");
            object id = Account(name);
            // The five-day-old entry is not listed but feeds the running balance: 1000 + 200 =
            // 1200 after the first row, then 1200 - 500 = 700. The dollar entry stays out of this
            // ledger, leaving two rows.
            Entry(id, DateTime.Now.AddDays(-5), 1000, 0, "Rs", "old");
            Entry(id, DateTime.Now.AddHours(-3), 200, 0, "Rs", "first");
            Entry(id, DateTime.Now.AddHours(-2), 0, 500, "Rs", "second");
            Entry(id, DateTime.Now.AddHours(-1), 7, 0, "$", "dollar");
            var web = new WebFormsClient();
            await web.NewUser("led");
            await web.Get("frmAllAccounts.aspx");
            // Selecting the account on the all-accounts list and pressing ASPxButton1 must open
            // frmLedger2 for it.
            await web.PostBack(web.Row(name), "Select\\$\\d+");
            await web.Post(web.Name("ASPxButton1"));
            Assert.EndsWith("/Finance/frmLedger2.aspx", web.Url);
            var rows = Report(web);
            Assert.Equal(2, rows.Length);
            Assert.EndsWith("<td>first</td><td>200</td><td>0</td><td>1200</td>", rows[0]);
            Assert.EndsWith("<td>second</td><td>0</td><td>500</td><td>700</td>", rows[1]);
        }

        [Fact]
        public async Task DailyLedgerFromTheMenuShowsEveryAccountOfTheRange()
        {
            string a = Unique("da"), b = Unique("db");
            object ida = Account(a), idb = Account(b);
            // Next(3000) gives 0 to 2999 days after a fixed old start, at 10:00, which makes it
            // unlikely that other tests or runs have entries in this range.
            var day = new DateTime(1990, 1, 1, 10, 0, 0).AddDays(new Random().Next(3000));
            Entry(ida, day, 40, 0, "Rs", "in1");
            Entry(idb, day.AddHours(1), 0, 15, "Rs", "in2");
            Entry(idb, day.AddHours(2), 8, 0, "$", "usd");
            Entry(ida, day.AddDays(2), 1, 0, "Rs", "late");
            var web = new WebFormsClient();
            await web.NewUser("day");
            await web.Get("Finance/frmLedger2.aspx"); // no report type yet: no report
            Assert.Empty(Report(web));
            // The Daily ledger menu link carries whatever query string selects that report; its
            // leading slash is trimmed so Get receives a relative path like the others.
            string link = Regex.Match(web.Html, "href=\"([^\"]*frmLedger2[^\"]*)\">Daily ledger<").Groups[1].Value;
            await web.Get(link.TrimStart('/'));
            // The daily report has no account combo.
            Assert.DoesNotContain("cmbAccount", web.Html);
            string from = day.Date.ToString("yyyy-MM-dd"), to = day.Date.AddDays(1).ToString("yyyy-MM-dd");
            // The range runs from the seeded day to the next midnight. in1 and in2 fall inside,
            // the entry two days later falls outside, and the dollar entry is not listed, leaving
            // two rows.
            await web.Post(web.Name("ASPxDateEdit2"), web.Form(("ASPxDateEdit1", from), ("ASPxDateEdit2", to)));
            var rows = Report(web);
            Assert.Equal(2, rows.Length);
            Assert.EndsWith("<td>" + a + "</td><td>in1</td><td>40</td><td>0</td>", rows[0]);
            Assert.EndsWith("<td>" + b + "</td><td>in2</td><td>0</td><td>15</td>", rows[1]);
        }
    }
}
