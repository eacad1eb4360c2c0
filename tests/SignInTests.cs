/*
 * Checks sign-in without a user: the login page has user name and password inputs, and a request
 * for the site root lands on Login.aspx with a ReturnUrl.
 */
using System.Threading.Tasks;
using Xunit;

namespace Online.Tests
{
    public class SignInTests
    {
        [Fact]
        public async Task LoginPageShowsUserAndPasswordBoxes()
        {
            var web = new WebFormsClient();
            await web.Get("Login.aspx");
            Assert.Matches("<input[^>]*name=\"tbUserName\"", web.Html);
            Assert.Matches("<input[^>]*type=\"password\"[^>]*name=\"tbPassword\"|<input[^>]*name=\"tbPassword\"[^>]*type=\"password\"", web.Html);
        }

        [Fact]
        public async Task AnonymousRequestIsSentToSignIn()
        {
            var web = new WebFormsClient();
            // An empty path requests the site root.
            await web.Get("");
            Assert.Contains("Login.aspx?ReturnUrl=", web.Url);
        }
    }
}
