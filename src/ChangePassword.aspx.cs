/*
 * Code-behind for the change-password form. On click it checks the signed-in user's current
 * password against the stored SHA1 hash and marks the current-password box invalid if they differ.
 * Otherwise it stores the new hash on that user's uvw row and redirects to the site root. Each
 * step opens its own EDMSContainer for the tenant chosen from the request host.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Online
{
    public partial class ChangePassword : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
         
        }

        protected void btnChangePassword_Click(object sender, EventArgs e)
        {
            // This is the name Login put into the forms-authentication cookie, and it is matched
            // against uvw.unm below.
            string user =  User.Identity.Name;
            if (!ValidateUser(user, tbCurrentPassword.Text))
            {
                // Returning here leaves the stored hash untouched, and the page re-renders with
                // the box flagged.
                tbCurrentPassword.ErrorText = "Old Password is not valid";
                tbCurrentPassword.IsValid = false;
                return;
            }
           
            ConnectionStringProvider csp = new ConnectionStringProvider();
            using (EDMSContainer context = csp.GetTenantContext("on"))
            {
                // The confirmation box's text is hashed the same way ValidateUser and Login hash
                // input, so the next sign-in compares like with like.
                string encryptedConfirmPwd = System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(tbConfirmPassword.Text, "SHA1");
                // SingleOrDefault throws if more than one row has this name.
                uvw userRecord = context.uvws.SingleOrDefault(p => p.unm.Equals(user));
                userRecord.ptf = encryptedConfirmPwd;

                // SaveChanges runs before the redirect, so an exception from the save stops the
                // request before the user is sent away.
                context.SaveChanges();

                Response.Redirect("~/");
            }
        }

        private bool ValidateUser(string uname, string pwd)
        {

            bool isValid = false;

            ConnectionStringProvider csp = new ConnectionStringProvider();
            using (EDMSContainer context = csp.GetTenantContext("on"))
            {
                string encryptPwd = System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(pwd, "SHA1");

                // Name and hash must both match, so an unknown name and a wrong password both give
                // false.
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
