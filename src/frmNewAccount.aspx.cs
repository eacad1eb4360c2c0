/*
 * Page for adding an account record. On every request, the authenticated user's uvws row supplies
 * the project id shown in lblProjects and the id kept in userId. First load also puts the current
 * Pakistan time in the date editor. On click, validate must return 0. The account is then added
 * only if Accounts1 holds no row with the same Name; otherwise the name box turns light coral.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using System.Security.Cryptography;


namespace Online
{
    public partial class frmNewAccount : System.Web.UI.Page
    {

        /// <summary>
        /// Filled in Page_Load on every request, postbacks included, because a page instance lives
        /// for one request only; it stays 0 when the user is not authenticated and is then saved as
        /// uvwId.
        /// </summary>
        int userId;
        protected void Page_Load(object sender, EventArgs e)
        {

            if (HttpContext.Current.User.Identity.IsAuthenticated)
            {
                using (var db = new ConnectionStringProvider().GetTenantContext("on"))
                {
                    string userName = HttpContext.Current.User.Identity.Name;
                    // SingleOrDefault throws if more than one uvws row has this login name.
                    uvw user = db.uvws.SingleOrDefault(p => p.unm.Equals(userName));
                    lblProjects.Text = user.ProjectId.ToString();
                    userId = user.Id;
                }
            }

            // Only on first load, so a postback keeps the date the user picked.
            if (!IsPostBack)
            {
                DateTime now = DateTime.UtcNow;
                // Windows zone id for UTC+5; FindSystemTimeZoneById throws if the host does not
                // know it.
                TimeZoneInfo gmt5 = TimeZoneInfo.FindSystemTimeZoneById("Pakistan Standard Time");
                ASPxDateEdit1.Value = TimeZoneInfo.ConvertTime(now, gmt5);
                cmbAccount.Focus();
            }

        }

        protected void Page_Init(object sender, EventArgs e)
        {
            SqlDataSource3.ConnectionString = ConnectionStringProvider.GetConnectionString();
            SqlDataSource1.ConnectionString = ConnectionStringProvider.GetConnectionString();
        }

        protected void ASPxButton1_Click(object sender, EventArgs e)
        {

            if (validate() == 0)
            {
                using (var db = new ConnectionStringProvider().GetTenantContext("on"))


                {
                    // The match on Name only decides below whether the new object is inserted; the
                    // found row itself is never changed.
                    Account acct = db.Accounts1.Where(c => c.Name == cmbAccount.Text).FirstOrDefault();

                    Account obj = new Account();
                    obj.Name = cmbAccount.Text;
                    obj.CtcNo = txtctc.Text;
                    obj.Address = txtAdd.Text;
                    obj.Desc = txtDesc.Text;
                    obj.Type = cmbType.Text;
                    // A null editor value converts to DateTime.MinValue.
                    obj.Date = Convert.ToDateTime(ASPxDateEdit1.Value);
                    obj.uvwId = userId;
                    // Cannot fail to parse here, since validate already required txtLimit to hold
                    // an int.
                    obj.Limit = Convert.ToInt32(txtLimit.Text);
             

                    if (acct == null)
                    {
                        db.Accounts1.Add(obj);
                        db.SaveChanges();
                        cmbAccount.BackColor = System.Drawing.Color.White;
                    }
                    else
                    {
                        cmbAccount.BackColor = System.Drawing.Color.LightCoral;
                    }
                    // Runs after both branches, so a rejected duplicate name is cleared while its
                    // box stays coral; txtLimit and the date editor keep their values.
                    cmbAccount.Text = "";
                    txtctc.Text = "";
                    txtDesc.Text = "";
                    txtAdd.Text = "";
                    cmbType.Text = "";
                }
            }
        }

        /// <summary>
        /// Returns 1 if the name is empty or the limit is not a whole number, else 0; every checked
        /// field gets its highlight reset.
        /// </summary>
        public int validate()
        {
            int flag = 0;
            if (cmbAccount.Text == "")
            {
                cmbAccount.BackColor = System.Drawing.Color.LightCoral;
                flag = 1;
            }
            else
            {
                cmbAccount.BackColor = System.Drawing.Color.White;
            }

            int limit;
            if (!int.TryParse(txtLimit.Text, out limit))
            {
                txtLimit.BackColor = System.Drawing.Color.LightCoral;
                flag = 1;
            }
            else
            {
                txtLimit.BackColor = System.Drawing.Color.White;
            }

            return flag;
        }

    }

}
