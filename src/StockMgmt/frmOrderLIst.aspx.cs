/*
 * Builds an order header and its lines. Saving validates four inputs, creates an OrderNo header
 * when the bill-number box is empty, then adds an OrderList line tied to the header Id held in
 * lblOrderNo. txtBillNo holds the header's order number and lblOrderNo its database Id; together
 * they carry the current order across postbacks, and looking up a bill number refills both.
 * Focusing a grid row copies its Id into lblGridId for the delete button.
 */
using DevExpress.Data.Filtering;
using DevExpress.Export;
using DevExpress.Printing;
using DevExpress.XtraCharts;
using DevExpress.XtraCharts.Web;
using DevExpress.Web;
using DevExpress.XtraPrinting;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.SessionState;
using System.Web.Configuration;
using System.Drawing;
using DevExpress.Utils;

namespace Online.StockMgmt
{
    public partial class frmOrderLIst : System.Web.UI.Page
    {
        private int userId;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (HttpContext.Current.User.Identity.IsAuthenticated)
            {

                using (var db = new ConnectionStringProvider().GetTenantContext("on"))
                {
                    var userName = HttpContext.Current.User.Identity.Name;

                }
            }
            if (!IsPostBack)
            {
                // The order date defaults to the current time in Pakistan Standard Time, set only
                // on first load so a chosen date survives postbacks.
                DateTime utc = DateTime.UtcNow;
                TimeZoneInfo pst = TimeZoneInfo.FindSystemTimeZoneById("Pakistan Standard Time");
                ASPxDateEdit1.Value = (TimeZoneInfo.ConvertTime(utc, pst));
            }
            cmbAccount.Focus();
        }

        protected void Page_Init(object sender, EventArgs e)
        {

            SqlDataSource1.ConnectionString = ConnectionStringProvider.GetConnectionString();
            SqlDataSource2.ConnectionString = ConnectionStringProvider.GetConnectionString();
            SqlDataSource3.ConnectionString = ConnectionStringProvider.GetConnectionString();
        }





        protected void ASPxButton1_Click(object sender, EventArgs e)
        {

            // The using block is the whole body of the if, so nothing is saved unless validate
            // returns 0.
            if (validate() == 0)


                using (var db = new ConnectionStringProvider().GetTenantContext("on"))
                {   // save new 
                    // An empty bill number means no header exists yet; create fills lblOrderNo,
                    // which the line below reads.
                    if (txtBillNo.Text == "")
                    {
                        create();
                    }


                    OrderList item = new OrderList();

                    item.Qty = Convert.ToInt32(txtQty.Text);
                    item.Descrip = txtDesc.Text;
                    item.ProductId = Convert.ToInt32(cmbItems.Value);
                    item.OrderNoId = Convert.ToInt32(lblOrderNo.Text);

                    // Convert.ToInt32 on a decimal rounds to nearest with ties to even, so 12.6 is
                    // stored as 13 and 12.5 as 12.
                    decimal roundValue = Convert.ToDecimal(txtPrice.Text);
                    item.PriceEst = Convert.ToInt32(roundValue);
                    db.OrderLists.Add(item);
                    db.SaveChanges();

                    ASPxGridView1.DataBind();

                }
        }


        /// <summary>
        /// The next order number is one more than the highest stored Order, or 1 when none exist;
        /// the read and insert share one serializable transaction and commit together.
        /// </summary>
        public void create()
        {
            using (var db = new ConnectionStringProvider().GetTenantContext("on"))
            using (var transaction = db.Database.BeginTransaction(System.Data.IsolationLevel.Serializable))
            {   // save new 

                OrderNo item = new OrderNo();

                item.Date = Convert.ToDateTime(ASPxDateEdit1.Value);
                item.AccountId = Convert.ToInt32(cmbAccount.Value);

                var orderItem = db.OrderNoes.OrderByDescending(p => p.Order).FirstOrDefault();

                item.Order = (orderItem != null ? orderItem.Order : 0) + 1;




                db.OrderNoes.Add(item);


                db.SaveChanges();
                transaction.Commit();

                // Id is read after SaveChanges, which fills in the generated key; both values are
                // written back for the following saves.
                txtBillNo.Text = item.Order.ToString();
                lblOrderNo.Text = item.Id.ToString();

            }

        }

        /// <summary>
        /// Every field is checked rather than stopping at the first, so each empty one is shaded
        /// LightCoral and each filled one reset to White; returns 1 if any is empty, else 0.
        /// </summary>
        public int validate()
        {
            int error = 0;
            if (cmbAccount.Text == "")
            {

                cmbAccount.BackColor = Color.LightCoral;
                error = 1;
            }
            else
            {
                cmbAccount.BackColor = Color.White;
            }




            if (cmbItems.Text == "")
            {

                cmbItems.BackColor = Color.LightCoral;
                error = 1;
            }
            else
            {
                cmbItems.BackColor = Color.White;
            }


            if (txtQty.Text == "")
            {

                txtQty.BackColor = Color.LightCoral;
                error = 1;
            }
            else
            {
                txtQty.BackColor = Color.White;
            }




            if (txtPrice.Text == "")
            {

                txtPrice.BackColor = Color.LightCoral;
                error = 1;
            }
            else
            {
                txtPrice.BackColor = Color.White;
            }










            return error;






        }

        protected void ASPxButton2_Click(object sender, EventArgs e)
        {
            using (var db = new ConnectionStringProvider().GetTenantContext("on"))
            {
                int id;

                // Deletes the line whose Id is in lblGridId; any exception, such as an empty label
                // or no matching row, is caught and ignored, and the grid is not rebound.
                try
                {
                    id = Convert.ToInt32(lblGridId.Text);
                    OrderList item = db.OrderLists.SingleOrDefault(p => p.Id.Equals(id));

                    db.OrderLists.Remove(item);
                    db.SaveChanges();

                    ASPxGridView1.DataBind();
                }
                catch { };




            }
        }

        protected void ASPxButton3_Click(object sender, EventArgs e)
        {

        }

        protected void ASPxButton4_Click(object sender, EventArgs e)
        {
            using (var db = new ConnectionStringProvider().GetTenantContext("on"))
            {
                try
                {
                    // Looks the header up by order number, not Id. If parsing fails or no row
                    // matches, reading item.Account throws, and the catch shades the box and
                    // clears both values, so the next save starts a new order.
                    int id = Convert.ToInt32(txtBillNo.Text);
                    OrderNo item = db.OrderNoes.SingleOrDefault(p => p.Order.Equals(id));


                    cmbAccount.Text = item.Account.Name;
                    lblOrderNo.Text = item.Id.ToString();
                    txtBillNo.BackColor = Color.White;
                    ASPxGridView1.DataBind();
                }
                catch
                (Exception)
                {
                    txtBillNo.BackColor = Color.LightCoral;
                    txtBillNo.Text = "";
                    lblOrderNo.Text = "";
                }
            }
        }


        protected void cmbItems_TextChanged(object sender, EventArgs e)
        {
            using (var db = new ConnectionStringProvider().GetTenantContext("on"))
            {
                // Copies the chosen stock row's purchase price into the price box; no match leaves
                // the price as it was.
                int id = Convert.ToInt32(cmbItems.Value);
                Stock item = db.Stocks.SingleOrDefault(p => p.Id.Equals(id));
                if (item != null)
                {
                    txtPrice.Text = item.PurchasePrice.ToString();
                    txtDesc.Focus();
                }
            }
        }

        protected void ASPxGridView1_RowDeleted(object sender, DevExpress.Web.Data.ASPxDataDeletedEventArgs e)
        {

        }

        protected void ASPxGridView1_SelectionChanged(object sender, EventArgs e)
        {



            // Reads the focused row, not the selected rows; failures such as no focused row are
            // ignored, leaving lblGridId unchanged.
            try
            {
                ASPxGridView grid = (ASPxGridView)sender;
                object rowId = grid.GetRowValues(grid.FocusedRowIndex, "Id");
                lblGridId.Text = rowId.ToString();
            }
            catch { };
        }
    }
}
