/*
 * Adds products. Each save creates a Product row from the entered Urdu name, description and
 * company, tagged with the signed-in user's id. It then rebinds the grid and clears the inputs for
 * the next entry.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web;


namespace Online
{
    public partial class frmProducts : System.Web.UI.Page
    {
        /// <summary>
        /// Looked up again in every Page_Load, because page fields are not kept between requests;
        /// stays 0 for an anonymous user.
        /// </summary>
        private int userId;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (HttpContext.Current.User.Identity.IsAuthenticated == true)
            {
                using (var db = new ConnectionStringProvider().GetTenantContext("on"))
                {
                    string userName = HttpContext.Current.User.Identity.Name;
                    var userRecord = db.uvws.SingleOrDefault(p => p.unm.Equals(userName));
                   
                    userId = userRecord.Id;
                }
            }
            txtProductUrdu.Focus();
        }

        protected void Page_Init(Object sender, EventArgs e)
        {
            SqlDataSource1.ConnectionString = ConnectionStringProvider.GetConnectionString();
           
        }
        protected void ASPxButton1_Click(object sender, EventArgs e)
        {
            // Nothing is saved unless validate returns 0, meaning the Urdu name is filled.
            if (validate() == 0)
            {
                using (var db = new ConnectionStringProvider().GetTenantContext("on"))
                {
                Product obj = new Product();
                obj.ProductNameUr = txtProductUrdu.Text;
                obj.Desc1 = txtDesc.Text;
                obj.Company = txtComp.Text;
                obj.uvwId = userId;
                db.Products.Add(obj);
                db.SaveChanges();
                // Rebinding after SaveChanges makes the grid show the new product.
                ASPxGridView1.DataBind();

                txtComp.Text = "";
                txtDesc.Text = "";
                txtProductUrdu.Text = "";

                txtProductUrdu.Focus();
                }
            }
             
        }

        /// <summary>
        /// Returns 1 and colors the Urdu name box when it is empty; otherwise returns 0 and resets
        /// the color.
        /// </summary>
        public int validate()
        {
            int error = 0;
            if (txtProductUrdu.Text == "")
            {
                txtProductUrdu.BackColor = System.Drawing.Color.LightCoral;
                error = 1;
            }
            else
            {
                txtProductUrdu.BackColor = System.Drawing.Color.White;
                error = 0;
            }
            return error;
        }
    }
}
