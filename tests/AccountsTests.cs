/*
 * Each test drives the web forms through WebFormsClient after calling NewUser, posts form fields,
 * then checks both the rendered HTML and the database rows the post should or should not have
 * made. Names come from Unique, so the Scalar count queries only match rows the test itself
 * created. The tests cover saving locations, account types, accounts and products, refusing blank
 * or bad input with a highlighted box, the all-accounts balance grid with its currency and type
 * filters, and editing an account in the grid.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;
using static Online.Tests.WebFormsClient;

namespace Online.Tests
{
    // Locations, account types, accounts and products.
    public class AccountsTests
    {
        /// <summary>
        /// Both pages use the same box and button names, so one body serves both. The unique name
        /// must be stored exactly once and show up as a table cell on the page the post returns to.
        /// </summary>
        [Theory]
        [InlineData("StockMgmt/frmAddGodam.aspx", "select count(*) from project where name = @n")]
        [InlineData("StockMgmt/frmAddAccType.aspx", "select count(*) from accounttype where accounts = @n")]
        public async Task LocationOrAccountTypeIsSavedAndListed(string page, string countSql)
        {
            var web = new WebFormsClient();
            await web.NewUser("loc");
            string name = Unique("n");
            await web.Get(page);
            await web.Post(web.Name("ASPxButton1"), web.Form(("txtProductUrdu", name)));
            Assert.EndsWith("/" + page, web.Url);
            Assert.Equal(1L, Scalar(countSql, ("n", name)));
            Assert.Contains("<td>" + name + "</td>", web.Html);
        }

        /// <summary>
        /// A blank name is counted as null or empty through coalesce, so either way of storing
        /// nothing counts as a blank row.
        /// </summary>
        [Theory]
        [InlineData("StockMgmt/frmAddGodam.aspx", "select count(*) from project where coalesce(name, '') = ''")]
        [InlineData("StockMgmt/frmAddAccType.aspx", "select count(*) from accounttype where coalesce(accounts, '') = ''")]
        [InlineData("frmProducts.aspx", "select count(*) from product where coalesce(productnameur, '') = ''")]
        public async Task EmptyNameIsHighlightedAndNotStored(string page, string blankCountSql)
        {
            var web = new WebFormsClient();
            await web.NewUser("emp");
            // Existing blank rows are counted first, so the check holds whatever earlier runs left
            // behind; an unchanged count proves this post added none.
            var before = Scalar(blankCountSql);
            await web.Get(page);
            await web.Post(web.Name("ASPxButton1"), web.Form(("txtProductUrdu", "")));
            // Coral must appear in the rendered input tag of the refused box.
            Assert.Contains(Coral, web.Input("txtProductUrdu"));
            Assert.Equal(before, Scalar(blankCountSql));
        }

        [Fact]
        public async Task NewAccountIsSavedUnderTheUserAndListed()
        {
            var web = new WebFormsClient();
            string user = await web.NewUser("acc");
            string name = Unique("acc"), type = Unique("typ");
            Scalar("insert into accounttype (accounts) values (@t)", ("t", type));
            await web.Get("frmNewAccount.aspx");
            Assert.Contains("<option value=\"" + type + "\">", web.Html);
            // The date box is prefilled; it must lie within five minutes of UTC plus five hours.
            var preset = DateTime.Parse(WebFormsClient.Attr(web.Input("ASPxDateEdit1"), "value"), CultureInfo.InvariantCulture);
            Assert.True(Math.Abs((preset - DateTime.UtcNow.AddHours(5)).TotalMinutes) < 5, "Pakistan time: " + preset);

            await web.Post(web.Name("ASPxButton1"), web.Form(("cmbAccount", name), ("cmbType", type), ("txtctc", "0300"),
                ("txtAdd", "Main Road"), ("txtDesc", "a customer"), ("ASPxDateEdit1", "2024-05-31T14:30:00"), ("txtLimit", "500")));
            // The user is matched through uvw.unm, so the row must belong to the signed-in user.
            // The posted ISO date 2024-05-31T14:30:00 must come back as the timestamp '2024-05-31
            // 14:30:00'.
            Assert.Equal(1L, Scalar("select count(*) from account a join uvw u on u.id = a.uvwid where u.unm = @u and a.name = @n and a.type = @t"
                + " and a.ctcno = '0300' and a.address = 'Main Road' and a.\"desc\" = 'a customer' and a.\"limit\" = 500"
                + " and a.date = '2024-05-31 14:30:00'", ("u", user), ("n", name), ("t", type)));
            // After a save, the name box renders an empty value attribute, while the contact box
            // has no value attribute at all.
            Assert.Equal("", WebFormsClient.Attr(web.Input("cmbAccount"), "value"));
            Assert.Null(WebFormsClient.Attr(web.Input("txtctc"), "value"));
            await web.Get("frmNewAccount.aspx");
            Assert.Contains("<option value=\"" + name + "\">", web.Html);
        }

        [Theory]
        [InlineData("name", "cmbAccount")]
        [InlineData("limit", "txtLimit")]
        [InlineData("fractional limit", "txtLimit")]
        [InlineData("duplicate", "cmbAccount")]
        public async Task NewAccountWithEmptyOrBadFieldOrTakenNameIsRefused(string fault, string highlighted)
        {
            var web = new WebFormsClient();
            await web.NewUser("acr");
            string name = Unique("acc"), marker = Unique("ctc");
            await web.Get("frmNewAccount.aspx");
            // For the duplicate case the same name is saved first with limit 1, so the second post
            // below reuses a name already taken.
            if (fault == "duplicate")
                await web.Post(web.Name("ASPxButton1"), web.Form(("cmbAccount", name), ("txtLimit", "1")));
            // Only the field named by the case argument is broken; the others are valid, with
            // limit 5.
            await web.Post(web.Name("ASPxButton1"), web.Form(("cmbAccount", fault == "name" ? "" : name), ("txtctc", marker),
                ("txtLimit", fault == "limit" ? "" : fault == "fractional limit" ? "2.5" : "5")));
            // The marker contact number tells whether the second post stored anything, since only
            // that post sends it.
            Assert.Equal(0L, Scalar("select count(*) from account where ctcno = @c", ("c", marker)));
            // In the duplicate case the single row with the name is the first save; in the other
            // cases no row exists.
            Assert.Equal(fault == "duplicate" ? 1L : 0L, Scalar("select count(*) from account where name = @n", ("n", name)));
            Assert.Contains(Coral, web.Input(highlighted));
            // The code clears the fields only once both are filled in (the duplicate case).
            Assert.Equal(fault == "duplicate" ? null : marker, WebFormsClient.Attr(web.Input("txtctc"), "value"));
        }

        [Fact]
        public async Task AllAccountsShowsBalanceByCurrencyAndTypeAndOpensTheLedger()
        {
            var web = new WebFormsClient();
            await web.NewUser("all");
            string name = Unique("acc"), type = Unique("typ");
            Scalar("insert into accounttype (accounts) values (@t)", ("t", type));
            var id = Account(name, type);
            // The Rs balance is (100 − 30) + (50 − 0) = 120, and the $ balance is 7 − 2 = 5. So
            // the grid shows 120 by default and 5 after choosing $.
            foreach (var (debit, credit, currency) in new[] { (100, 30, "Rs"), (50, 0, "Rs"), (7, 2, "$") })
                Scalar("insert into debitcredit (uvwid, date, acaid, debit, credit, accountid, currency, purid, voucherno, rate, saleinvid, stockid)"
                    + " values (0, now(), 0, @d, @c, @a, @cur, 0, 0, 1, 0, 0)", ("d", debit), ("c", credit), ("a", id), ("cur", currency));

            await web.Get("frmAllAccounts.aspx");
            Assert.Contains("<td>" + id + "</td><td>" + name + "</td><td>" + type + "</td><td>120</td>", web.Row(name));
            await web.Post(web.Name("cmbUnit"), web.Form(("cmbUnit", "$")));
            Assert.Contains("<td>" + id + "</td><td>" + name + "</td><td>" + type + "</td><td>5</td>", web.Row(name));
            await web.Post(web.Name("cmbType"), web.Form(("cmbType", type)));
            // The type is unique, so after filtering exactly one Select$ postback link should
            // remain, the one for this account.
            Assert.Single(Regex.Matches(web.Html, "Select\\$"));
            // Selecting the row must put its id into the lblGridId label. The button then sends
            // the browser to the ledger page.
            await web.PostBack(web.Row(name), "Select\\$\\d+");
            Assert.Matches("<span[^>]*lblGridId\"[^>]*>" + id + "</span>", web.Html);

            await web.Post(web.Name("ASPxButton1"));
            Assert.EndsWith("/Finance/frmLedger2.aspx", web.Url);
        }

        [Fact]
        public async Task AccountIsEditedInTheGrid()
        {
            var web = new WebFormsClient();
            await web.NewUser("edt");
            string name = Unique("acc"), renamed = Unique("ren");
            var id = Scalar("insert into account (uvwid, date, name, ctcno, type, \"limit\", openingbalance) values (0, now(), @n, '111', 'X', 10, 0) returning id", ("n", name));

            await web.Get("frmAllAccountsEdit.aspx");
            await web.PostBack(web.Row(name), "Edit\\$\\d+");
            // The HTML is decoded first so the value matches as plain text. The tempered pattern
            // keeps the match inside the single tr that holds the input valued with the account
            // name.
            string row = Regex.Match(WebUtility.HtmlDecode(web.Html), "<tr[^>]*>(?:(?!</tr>).)*value=\"" + name + "\"(?:(?!</tr>).)*</tr>", RegexOptions.Singleline).Value;
            var boxes = Regex.Matches(row, "<input[^>]*type=\"text\"[^>]*name=\"([^\"]*)\"");
            // The edit row has six text boxes, in the grid's column order: name, contact, address,
            // description, type and limit.
            Assert.Equal(6, boxes.Count);
            var values = new Dictionary<string, string>();
            string[] edited = { renamed, "222", "New Street", "edited", "Y", "42" };
            // Edited values are mapped to the boxes' posted names by position, in the same column
            // order that the assertions below check.
            for (int i = 0; i < 6; i++) values[boxes[i].Groups[1].Value] = edited[i];
            await web.PostBack(row, "", values);

            Assert.Equal(1L, Scalar("select count(*) from account where id = @i and name = @n and ctcno = '222' and address = 'New Street'"
                + " and \"desc\" = 'edited' and type = 'Y' and \"limit\" = 42", ("i", id), ("n", renamed)));
            Assert.Contains("<td>" + renamed + "</td><td>222</td><td>New Street</td><td>edited</td><td>Y</td><td>42</td>", web.Row(renamed));
        }

        [Fact]
        public async Task ProductIsSavedUnderTheUserAndListed()
        {
            var web = new WebFormsClient();
            string user = await web.NewUser("prd");
            string name = Unique("prd");
            await web.Get("frmProducts.aspx");
            await web.Post(web.Name("ASPxButton1"), web.Form(("txtProductUrdu", name), ("txtDesc", "blue"), ("txtComp", "Acme")));
            Assert.Equal(1L, Scalar("select count(*) from product p join uvw u on u.id = p.uvwid where u.unm = @u and p.productnameur = @n"
                + " and p.desc1 = 'blue' and p.company = 'Acme'", ("u", user), ("n", name)));
            Assert.Contains("<td>" + name + "</td><td>blue</td><td>Acme</td>", web.Html);
            // After a save, none of the three boxes renders a value attribute.
            foreach (var box in new[] { "txtProductUrdu", "txtDesc", "txtComp" })
                Assert.Null(WebFormsClient.Attr(web.Input(box), "value"));
        }
    }
}
