/*
 * Code-behind for a page that points both SqlDataSource controls at the connection string from
 * ConnectionStringProvider during Init. Before a detail grid selects its rows, it saves that
 * grid's master row key in session state. The other handlers are empty.
 */
using System;
using System.Data.Entity;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;


namespace Online.Finance
{
    public partial class frmBalanceSh : System.Web.UI.Page
    {

        protected void Page_Load(object sender, EventArgs e)
        {

            
        }

        protected void Page_Init(object sender, EventArgs e)
        {
            // Setting the connection strings in Init puts them in place before the data sources
            // bind later in the page lifecycle.
            SqlDataSource3.ConnectionString = ConnectionStringProvider.GetConnectionString();
            SqlDataSource2.ConnectionString = ConnectionStringProvider.GetConnectionString();
        }

        protected void ASPxButton3_Click(object sender, EventArgs e)
        {
        }
        protected void ASPxGridView1_SelectionChanged(object sender, EventArgs e)
        {
        
        }

        protected void ASPxGridView2_BeforePerformDataSelect(object sender, System.EventArgs e)
        {
            // Runs just before the detail grid fetches its rows. It stores the key of the master
            // row being expanded, so session state holds the current master key at selection time.
            Session["Assets"] = (sender as DevExpress.Web.ASPxGridView).GetMasterRowKeyValue();
            try
            {
                Session["Assets"].ToString();
            }
            catch { }
        }
    }
}
