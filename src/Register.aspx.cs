/*
 * Code-behind for the registration form. On click it builds a uvw row from the entered user name
 * and the SHA1 hash of the password. It adds the row only when no existing row has that name, then
 * redirects. Login later matches against the same unm and ptf columns, so both pages must hash the
 * same way.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Online
{
    public partial class Register : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
               }

        protected void btnCreateUser_Click(object sender, EventArgs e)
        {
            try
            {
                ConnectionStringProvider csp = new ConnectionStringProvider();
                using (EDMSContainer context = csp.GetTenantContext("on"))
                {
                    uvw user = new uvw();
                    user.unm = tbUserName.Text;
                    user.ptf = System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(tbPassword.Text, "SHA1");


                    // The lookup is by name only, and SingleOrDefault throws if duplicates already
                    // exist.
                    uvw c = context.uvws.SingleOrDefault(p => p.unm.Equals(user.unm));
                    if (c == null)
                    {
                        context.uvws.Add(user);
                        // The row is saved before the redirect, and registration sets no
                        // authentication cookie, so the user still has to sign in.
                        context.SaveChanges();

                        // Only a path on this site is followed; any other return address goes home.
                        string returnUrl = Request.QueryString["ReturnUrl"];
                        // For example, ReturnUrl=/Orders.aspx is followed, while
                        // ReturnUrl=//other.host goes to ~/.
                        Response.Redirect(Login.IsLocalPath(returnUrl) ? returnUrl : "~/");

                    }
                    else
                    {
                        tbUserName.ErrorText = "User already registered with this name";
                        tbUserName.IsValid = false;
                    }
                   
                }
            }
            catch (System.Web.Security.MembershipCreateUserException ex)
            {
                
                    // An InvalidPassword status marks the password box with the exception's
                    // message, and any other status marks the user-name box.
                    if (ex.StatusCode == System.Web.Security.MembershipCreateStatus.InvalidPassword)
                    {
                        tbPassword.ErrorText = ex.Message;
                        tbPassword.IsValid = false;
                    }
                    else
                    {
                        tbUserName.ErrorText = ex.Message;
                        tbUserName.IsValid = false;
                    }
                
              
            }
        }
}
}
