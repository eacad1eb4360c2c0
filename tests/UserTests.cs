/*
 * Covers registration, sign-in and password change through the pages, checking the uvw table
 * directly. A stored password is expected to be the uppercase hex SHA-1 of its UTF-8 bytes. Return
 * addresses are followed only on the site's own host.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Xunit;

namespace Online.Tests
{
    public class UserTests
    {
        private static string Sha1(string text)
        {
            return Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(text)));
        }

        /// <summary>
        /// Posts under the plain control names rather than resolving them through Name, so these
        /// pages must render those names unprefixed.
        /// </summary>
        private static async Task Register(WebFormsClient web, string user, string password, string query = "")
        {
            await web.Get("Register.aspx" + query);
            await web.Post("btnCreateUser", new Dictionary<string, string> { ["tbUserName"] = user, ["tbPassword"] = password, ["tbConfirmPassword"] = password });
        }

        [Fact]
        public async Task RegisterStoresTheUserWithHashAndRefusesTheSameNameAgain()
        {
            var web = new WebFormsClient();
            string user = "reg" + Guid.NewGuid().ToString("N").Substring(0, 8);
            await Register(web, user, "secret");
            // A successful registration ends on the login page.
            Assert.Contains("Login.aspx", web.Url);
            Assert.Equal(Sha1("secret"), WebFormsClient.Scalar("select ptf from uvw where unm = @u", ("u", user)));

            await Register(web, user, "other");
            Assert.Contains("User already registered with this name", web.Html);
            // The refused second registration leaves exactly one row for the name.
            Assert.Equal(1L, WebFormsClient.Scalar("select count(*) from uvw where unm = @u", ("u", user)));

            // A return address on another host is not followed.
            await Register(web, user + "x", "pw", "?ReturnUrl=" + Uri.EscapeDataString("http://127.0.0.1:8080/Login.aspx"));
            Assert.StartsWith(WebFormsClient.Site + "Login.aspx", web.Url);
        }

        [Fact]
        public async Task SignInWithTheRightPasswordOnlyAndFollowsReturnUrl()
        {
            var web = new WebFormsClient();
            string user = "sig" + Guid.NewGuid().ToString("N").Substring(0, 8);
            await Register(web, user, "secret");

            await web.SignIn(user, "wrong");
            Assert.Contains("Invalid user or Password", web.Html);
            // Signed out, the page redirects to the login page with a ReturnUrl.
            await web.Get("ChangePassword.aspx");
            Assert.Contains("Login.aspx?ReturnUrl=", web.Url);

            // Posting from that login page follows the ReturnUrl back.
            await web.Post("btnLogin", new Dictionary<string, string> { ["tbUserName"] = user, ["tbPassword"] = "secret" });
            Assert.EndsWith("/ChangePassword.aspx", web.Url);

            var direct = new WebFormsClient();
            await direct.SignIn(user, "secret");
            // Without a ReturnUrl, sign-in lands on the site root.
            Assert.Equal(WebFormsClient.Site, direct.Url);

            var foreign = new WebFormsClient();
            await foreign.Get("Login.aspx?ReturnUrl=" + Uri.EscapeDataString("http://127.0.0.1:8080/Login.aspx"));
            await foreign.Post("btnLogin", new Dictionary<string, string> { ["tbUserName"] = user, ["tbPassword"] = "secret" });
            Assert.Equal(WebFormsClient.Site, foreign.Url);
        }

        [Fact]
        public async Task ChangePasswordNeedsTheOldPasswordThenSwapsThem()
        {
            var web = new WebFormsClient();
            string user = await web.NewUser("chp");
            await web.Get("ChangePassword.aspx");
            var fields = new Dictionary<string, string> { [web.Name("tbCurrentPassword")] = "bad", [web.Name("tbPassword")] = "new1", [web.Name("tbConfirmPassword")] = "new1" };
            await web.Post(web.Name("btnChangePassword"), fields);
            Assert.Contains("Old Password is not valid", web.Html);
            // NewUser registers with pw1; a wrong old password leaves its hash unchanged.
            Assert.Equal(Sha1("pw1"), WebFormsClient.Scalar("select ptf from uvw where unm = @u", ("u", user)));

            fields[web.Name("tbCurrentPassword")] = "pw1";
            await web.Post(web.Name("btnChangePassword"), fields);
            Assert.Equal(Sha1("new1"), WebFormsClient.Scalar("select ptf from uvw where unm = @u", ("u", user)));

            // A fresh client checks, without the first session's cookie, that only the new
            // password signs in.
            var other = new WebFormsClient();
            await other.SignIn(user, "pw1");
            Assert.Contains("Invalid user or Password", other.Html);
            await other.SignIn(user, "new1");
            Assert.DoesNotContain("Login.aspx", other.Url);
        }
    }
}
