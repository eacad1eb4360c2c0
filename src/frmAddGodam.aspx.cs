/*
 * Page that adds a Project row named from txtProductUrdu. On click, a non-empty name is saved
 * through the tenant context and the browser is redirected to frmAddGodam.aspx. An empty name only
 * turns the box light coral. Page_Init sets SqlDataSource1's connection string.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Security;

namespace Online
{
    public partial class frmAddGodam : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }

        protected void Page_Init(object sender, EventArgs e)
        {
            SqlDataSource1.ConnectionString = ConnectionStringProvider.GetConnectionString();
        }

        protected void ASPxButton1_Click(object sender, EventArgs e)
        {

            // Only an exactly empty string is rejected, so a name of spaces is saved.
            if (txtProductUrdu.Text != "")
            {

                using (var db = new ConnectionStringProvider().GetTenantContext("on"))
                {
                Project c = new Project();
                c.Name = txtProductUrdu.Text;
               
                db.Projects.Add(c);
                db.SaveChanges();
                Response.Redirect("~/StockMgmt/frmAddGodam.aspx");
                }
            }
            else
            {
                txtProductUrdu.BackColor = System.Drawing.Color.LightCoral;
            }
        }

    }


}
