using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Npgsql;
using Xunit;

namespace Online.Tests
{
    /// <summary>
    /// Drives the running site as a browser would: keeps cookies, reads the form of the last page
    /// and posts it back with a button or an auto-postback control as the event target.
    /// </summary>
    public class WebFormsClient
    {
        public const string Site = "http://localhost:8080/";
        public const string Db = "Host=127.0.0.1;Database=online;Username=online;Password=online";
        private readonly HttpClient http;
        public string Html { get; private set; }
        public string Url { get; private set; }

        public WebFormsClient()
        {
            http = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() }) { BaseAddress = new System.Uri(Site) };
        }

        public async Task<string> Get(string path)
        {
            return await Read(await http.GetAsync(path));
        }

        /// <summary>Posts the current form; a button is sent as name=value, anything else as __EVENTTARGET.</summary>
        public async Task<string> Post(string target, Dictionary<string, string> values = null, string argument = "")
        {
            var fields = Fields();
            var button = Regex.Match(Html, "<input[^>]*type=\"submit\"[^>]*name=\"" + Regex.Escape(target) + "\"[^>]*value=\"([^\"]*)\"");
            if (button.Success) fields[target] = WebUtility.HtmlDecode(button.Groups[1].Value);
            else { fields["__EVENTTARGET"] = target; fields["__EVENTARGUMENT"] = argument; }
            foreach (var v in values ?? new Dictionary<string, string>()) fields[v.Key] = v.Value;
            var action = WebUtility.HtmlDecode(Regex.Match(Html, "<form[^>]*action=\"([^\"]*)\"").Groups[1].Value);
            return await Read(await http.PostAsync(new System.Uri(new System.Uri(Url), action), new FormUrlEncodedContent(fields)));
        }

        /// <summary>The name and value of every field that the browser would post.</summary>
        private Dictionary<string, string> Fields()
        {
            var fields = new Dictionary<string, string>();
            foreach (Match m in Regex.Matches(Html, "<input[^>]*>"))
            {
                string tag = m.Value, name = Attr(tag, "name"), type = Attr(tag, "type") ?? "text";
                if (name == null || type == "submit" || (type == "checkbox" || type == "radio") && !tag.Contains("checked")) continue;
                fields[name] = Attr(tag, "value") ?? (type == "checkbox" ? "on" : "");
            }
            return fields;
        }

        /// <summary>The full name that the page gives the control whose ID ends in id.</summary>
        public string Name(string id)
        {
            return Regex.Matches(Html, "name=\"([^\"]*)\"").Select(m => WebUtility.HtmlDecode(m.Groups[1].Value))
                .First(n => n == id || n.EndsWith("$" + id));
        }

        public const string Coral = "background-color:LightCoral";

        public static string Unique(string prefix) => prefix + System.Guid.NewGuid().ToString("N").Substring(0, 8);

        /// <summary>The posted fields keyed by the full names of the controls whose IDs are given.</summary>
        public Dictionary<string, string> Form(params (string Id, string Value)[] values)
        {
            var form = new Dictionary<string, string>();
            foreach (var (id, value) in values) form[Name(id)] = value;
            return form;
        }

        /// <summary>The &lt;input&gt; tag of the control whose ID is given.</summary>
        public string Input(string id) =>
            Regex.Match(Html, "<input[^>]*name=\"" + Regex.Escape(Name(id)) + "\"[^>]*>").Value;

        /// <summary>The grid row (&lt;tr&gt;…&lt;/tr&gt;, decoded) that holds a cell with the given text.</summary>
        public string Row(string cell) =>
            Regex.Match(WebUtility.HtmlDecode(Html), "<tr[^>]*>(?:(?!</tr>).)*<td>" + Regex.Escape(cell) + "</td>(?:(?!</tr>).)*</tr>", RegexOptions.Singleline).Value;

        /// <summary>Posts back as a click on a __doPostBack link or row of the given grid row would: (target, argument).</summary>
        public Task PostBack(string row, string argumentPattern, Dictionary<string, string> values = null)
        {
            var m = Regex.Match(row, "__doPostBack\\('([^']*)','(" + argumentPattern + ")'\\)");
            Assert.True(m.Success, row);
            return Post(m.Groups[1].Value, values, m.Groups[2].Value);
        }

        public static string Attr(string tag, string name)
        {
            var m = Regex.Match(tag, "\\s" + name + "=\"([^\"]*)\"");
            return m.Success ? WebUtility.HtmlDecode(m.Groups[1].Value) : null;
        }

        public async Task SignIn(string user, string password)
        {
            await Get("Login.aspx");
            await Post(Name("btnLogin"), new Dictionary<string, string> { [Name("tbUserName")] = user, [Name("tbPassword")] = password });
        }

        /// <summary>Registers a new user (a unique name from prefix) and signs it in.</summary>
        public async Task<string> NewUser(string prefix)
        {
            string user = prefix + System.Guid.NewGuid().ToString("N").Substring(0, 8);
            await Get("Register.aspx");
            await Post(Name("btnCreateUser"), new Dictionary<string, string> { [Name("tbUserName")] = user, [Name("tbPassword")] = "pw1", [Name("tbConfirmPassword")] = "pw1" });
            await SignIn(user, "pw1");
            return user;
        }

        public static object Scalar(string sql, params (string, object)[] args)
        {
            using var conn = new NpgsqlConnection(Db);
            conn.Open();
            using var cmd = new NpgsqlCommand(sql, conn);
            foreach (var (n, v) in args) cmd.Parameters.AddWithValue(n, v);
            return cmd.ExecuteScalar();
        }

        public static int Id(string sql, params (string, object)[] args) => System.Convert.ToInt32(Scalar(sql, args));

        /// <summary>Stores an account (a customer, supplier or location) and gives its Id.</summary>
        public static int Account(string name, string type = null, int user = 0) =>
            Id("insert into account (uvwid, date, name, type, openingbalance) values (@u, now(), @n, @t, 0) returning id",
                ("u", user), ("n", name), ("t", (object)type ?? System.DBNull.Value));

        public static int Product(string name) => Id("insert into product (uvwid, productnameur, desc1) values (0, @n, @n) returning id", ("n", name));

        /// <summary>Stores a stock row of the product at the location account: qty purchased, in Pcs, at the prices given.</summary>
        public static int Stock(int product, int account, int qty, decimal purchase, decimal sale) =>
            Id("insert into stock (uvwid, date, customerid, itemid, purchase, return, sale, damage, transfer, openingqty, productid, purchaseprice,"
                + " saleprice, quantitypurchase, quantitysale, finalquantity, unit, expanse, sell2, prvpur, prvsale, projectid, accountid)"
                + " values (0, now(), 0, 0, 0, 0, 0, 0, 0, 0, @p, @pr, @s, @q, 0, @q, 'Pcs', 0, 0, @pr, @s, 1, @a) returning id",
                ("p", product), ("a", account), ("q", qty), ("pr", purchase), ("s", sale));

        private async Task<string> Read(HttpResponseMessage response)
        {
            Url = response.RequestMessage.RequestUri.ToString();
            Html = await response.Content.ReadAsStringAsync();
            Assert.True(response.IsSuccessStatusCode, Url + " " + (int)response.StatusCode + "\n" + Html);
            return Html;
        }
    }
}
