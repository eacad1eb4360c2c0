/*
 * Code-behind for the login form. On click it hashes the entered password with SHA1 and looks for
 * a uvw row whose unm and ptf both match, in the tenant database chosen by host. On success it
 * issues a session-only forms-authentication cookie. IsLocalPath decides whether the ReturnUrl
 * query value may be followed, and Register reuses it for its own redirect.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Online
{
    public partial class Login : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }

        protected void btnLogin_Click(object sender, EventArgs e)
        {
            if (ValidateUser(tbUserName.Text, tbPassword.Text))
            {
                // A return address that is not a path on this site is not followed.
                if (!IsLocalPath(Request.QueryString["ReturnUrl"]))
                {
                    // Sending the user to the root covers both a missing ReturnUrl, because null
                    // fails IsLocalPath, and one pointing elsewhere.
                    System.Web.Security.FormsAuthentication.SetAuthCookie(tbUserName.Text, false);
                    Response.Redirect("~/");
                }
                else
                {
                    // Sets the same session-only cookie and redirects to the ReturnUrl already
                    // checked above.
                    System.Web.Security.FormsAuthentication.RedirectFromLoginPage(tbUserName.Text, false); 
                }          
            }
            else
            {
                // An unknown name and a wrong password share this one message.
                tbUserName.ErrorText = "Invalid user or Password";
                tbUserName.IsValid = false;
            }
        }


        // True for a path on this site ("/x"), false for another host ("//host", "/\\host", "http://…").
        public static bool IsLocalPath(string url)
        {
            // For example, /Sales.aspx?id=3 passes, and an empty string fails because it does not
            // start with a slash.
            return url != null && url.StartsWith("/") && !url.StartsWith("//") && !url.StartsWith("/\\");
        }

        private bool ValidateUser(string uname, string pwd)
        {

            bool isValid = false;

            ConnectionStringProvider csp = new ConnectionStringProvider();
            using (EDMSContainer context = csp.GetTenantContext("on"))
            {
                string encryptPwd = System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(pwd, "SHA1");

                // SingleOrDefault throws if two rows match both name and hash, rather than picking
                // one of them.
                uvw user = context.uvws.Where(p => p.unm.Equals(uname) && p.ptf.Equals(encryptPwd)).SingleOrDefault();
                if (user != null)
                {
                    isValid = true;
                }
                else
                {
                    isValid = false;
                }
                return isValid;
            }
        }

    }
}
