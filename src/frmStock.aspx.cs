/*
 * Sets up the stock listing page: both data sources get their connection string, and on first load
 * ASPxComboBox1 is preselected with the signed-in user's uvw Id, found by user name.
 */
using DevExpress.Web;
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Online
{
    public partial class frmStock : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Repeats the Init assignments with the same provider value.
            SqlDataSource2.ConnectionString = ConnectionStringProvider.GetConnectionString();
            SqlDataSource1.ConnectionString = ConnectionStringProvider.GetConnectionString();
            if (!IsPostBack)
            {
                using (EDMSContainer entities = new ConnectionStringProvider().GetTenantContext("on"))
                {
                    string userName = HttpContext.Current.User.Identity.Name;
                    // If no uvws row matches the user name, u is null and the next line throws.
                    uvw u = entities.uvws.SingleOrDefault(p => p.unm.Equals(userName));
                    ASPxComboBox1.Value = u.Id;
                }
            }


        }
        protected void Page_Init(object sender, EventArgs e)
        {
            SqlDataSource1.ConnectionString = ConnectionStringProvider.GetConnectionString();
            SqlDataSource2.ConnectionString = ConnectionStringProvider.GetConnectionString();
        }
    }
}
