/*
 * Records purchase lines under a TransferBill number. The query string id picks the mode: "1"
 * starts new bills, with the number box locked and the load button hidden, while any other value
 * works on an existing bill typed into the box, with both account combos locked. Saving a line
 * creates a bill first if the box is empty, checks the fields, then writes a transfor row and a
 * matching DebitCredit credit entry, linked through PurId, in one transaction. deleteLine removes
 * both again, and userId comes from the signed-in user on every load.
 */
using DevExpress.Web;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using System.Data;
using System.Data.SqlClient;
using System.Data.Entity;

namespace Online
{
    public partial class frmRufProducts : System.Web.UI.Page
    {
        /// <summary>
        /// Both fields live only for one request, since each postback builds a new page instance;
        /// userId stays 0 unless Page_Load finds an authenticated user.
        /// </summary>
        int userId; int billNo;
      
        protected void Page_Load(object sender, EventArgs e)
        {
            
            if (HttpContext.Current.User.Identity.IsAuthenticated)
            {
                using (EDMSContainer context = new ConnectionStringProvider().GetTenantContext("on"))
                {
                    string userName = HttpContext.Current.User.Identity.Name;
                    // lblProjects shows the ProjectId of the view row whose unm equals the login
                    // name.
                    uvw u = context.uvws.SingleOrDefault(p => p.unm.Equals(userName));
                    lblProjects.Text = u.ProjectId.ToString();
                    userId = u.Id;
                }
            }
            string id = Request.QueryString["id"];
            // Re-applied on every load. A missing or other id takes the else branch too, but only
            // "2" triggers validateBill when saving.
            if (id == "1")
            {
                txtBillNo.Enabled = false;
                ASPxButton5.Visible = false;
            }
            else
            {
                txtBillNo.Enabled = true;
                ASPxComboBox1.Enabled = false;
                cmbAccount.Enabled = false;
            }
        }
        protected void Page_Init(object sender, EventArgs e)
        {
            // All five data sources get their connection during Init, ahead of any binding.
            SqlDataSource1.ConnectionString = ConnectionStringProvider.GetConnectionString();
            SqlDataSource3.ConnectionString = ConnectionStringProvider.GetConnectionString();
            SqlDataSource4.ConnectionString = ConnectionStringProvider.GetConnectionString();
            SqlDataSource5.ConnectionString = ConnectionStringProvider.GetConnectionString();
            SqlDataSource6.ConnectionString = ConnectionStringProvider.GetConnectionString();
        }

        protected void ASPxButton1_Click(object sender, EventArgs e)
        {
            string id = Request.QueryString["id"];
            // Order matters here. With an empty box, a bill is created and committed before
            // validate runs, so the bill exists even if the line then fails its checks. Only id
            // "2" verifies a typed number: typing 15 with no bill 15 colours the box and saves
            // nothing.
            if (txtBillNo.Text == "")
            {
                createbill();
            }
            else if (id == "2")
            {
                if (validateBill() == 1)
                {
                    return;
                }
            }
            if (validate() == 0)
            {

                // Both SaveChanges calls run inside one transaction; if anything throws before
                // Commit, disposing the transaction rolls back both inserts.
                using (EDMSContainer context = new ConnectionStringProvider().GetTenantContext("on"))
                using (var tran = context.Database.BeginTransaction())
                {

                    transfor trans = new transfor();

                    trans.Qty = Convert.ToDecimal(txtQty.Text);
                    trans.unit = cmbUnit.Text;
                    trans.rate = Convert.ToDecimal(txtCurRate.Text);
                    trans.Price = Convert.ToDecimal(txtPrice.Text);
                    // Uses server local time, unlike the report pages, which convert to a named
                    // time zone.
                    trans.date = DateTime.Now;
                    trans.expanse = 0;
                    trans.expDetail = "";
                    trans.status = "خرید";
                    trans.BuyDetail = txtPurDetail.Text;
                    // Written as 1 regardless of the ProjectId shown in lblProjects.
                    trans.ProjectId = 1;
                    trans.ProductId = Convert.ToInt32(cmbItems.Value);
                    trans.AccountId = Convert.ToInt32(cmbAccount.Value);
                    trans.AccountId1 = Convert.ToInt32(ASPxComboBox1.Value);
                    trans.uvwId = userId;
                    int billId = Convert.ToInt32(txtBillNo.Text);
                    // Looks up the bill's key by its number. If no such bill exists,
                    // FirstOrDefault returns null, reading Id throws, and the transaction is left
                    // uncommitted.
                    trans.TransferBillId = context.TransferBills.FirstOrDefault(p => p.BillNo.Equals(billId)).Id;
                    context.transfors.Add(trans);
                    // Saved first so the database assigns trans.Id, which PurId below needs.
                    context.SaveChanges();

                    DebitCredit obj = new DebitCredit();
                    // Convert.ToInt32 on a decimal rounds to the nearest integer, with ties going
                    // to the even number: 3 × 12.5 = 37.5 gives 38, and 2 × 1.25 = 2.5 gives 2.
                    obj.Credit = Convert.ToInt32(trans.Qty * trans.Price);
                    obj.Debit = 0;
                    obj.Type = "خرید";
                    obj.Date = DateTime.Now;
                    obj.Description = cmbItems.Text;
                    // Status keeps the quantity text as typed, and Rate below keeps the unit
                    // price.
                    obj.Status = txtQty.Text;
                    obj.EntryType = "Single";
                    obj.Rate = Convert.ToDecimal(txtPrice.Text);
                    obj.EditBy = "";
                    obj.Closed = "false";
                    obj.AccountId = Convert.ToInt32(cmbAccount.Value);
                    obj.Currency = cmbUnit.Text;
                    obj.PurId = trans.Id;
                    obj.uvwId = userId;
                    context.DebitCredits.Add(obj);
                    context.SaveChanges();
                    tran.Commit();


                    // Only quantity, item and price are cleared; bill, accounts, unit and rate
                    // stay for the next line of the same bill.
                    txtQty.Text = "";

                    cmbItems.Text = "";
                    txtPrice.Text = "";
                    ASPxGridView2.DataBind();
                    cmbItems.Focus();
                }

            }
        }
        
        /// <summary>
        /// Returns 0 when a TransferBill with the typed number exists; otherwise it colours the box
        /// and returns 1. Text that is not an integer reaches the catch with the same result. The
        /// method never resets the colour itself; validate does that once the box is non-empty.
        /// </summary>
        public int validateBill()
        {
            try
            {
                
                
                billNo = Convert.ToInt32(txtBillNo.Text);
                using (EDMSContainer context = new ConnectionStringProvider().GetTenantContext("on"))
                {
                    TransferBill bill = context.TransferBills.FirstOrDefault(t => t.BillNo.Equals(billNo));

                    if (bill != null)
                    {
                        return 0;
                    }
                    else
                    {
                        txtBillNo.BackColor = System.Drawing.Color.LightCoral;
                        return 1;
                    }
                }
            }

            catch
            {
                txtBillNo.BackColor = System.Drawing.Color.LightCoral;
                return 1;
            }
        }
        /// <summary>
        /// Reads the highest BillNo and inserts the next one inside one serializable transaction;
        /// if there are no bills, the new number is 1. After commit, the number is shown in the box
        /// and the header controls are disabled.
        /// </summary>
        public void createbill()
        {
            using (EDMSContainer context = new ConnectionStringProvider().GetTenantContext("on"))
            using (var tran = context.Database.BeginTransaction(IsolationLevel.Serializable))
            {
                TransferBill bill = new TransferBill();
                var last = context.TransferBills.OrderByDescending(p => p.BillNo).FirstOrDefault();
                int newBillNo = (last == null ? 0 : last.BillNo) + 1;
                bill.BillNo = newBillNo;
                bill.Date = DateTime.Now;
                bill.Descrip = txtPurDetail0.Text;
                context.TransferBills.Add(bill);
                context.SaveChanges();
                tran.Commit();
                txtBillNo.Text = bill.BillNo.ToString();
                billNo = newBillNo;
                cmbAccount.Enabled = false;
                ASPxComboBox1.Enabled = false;
                txtPurDetail0.Enabled = false;

            }
        }
        /// <summary>
        /// Checks every field instead of stopping at the first error, so all bad fields turn coral
        /// in one pass; the result is 1 if any check failed.
        /// </summary>
        public int validate()
        {
            int error = 0;
            // Quantity and rate must parse as decimals in the current culture.
            if (!decimal.TryParse(txtQty.Text, out _))
            {


                txtQty.BackColor = System.Drawing.Color.LightCoral;
                error = 1;
            }
            else
            {
                txtQty.BackColor = System.Drawing.Color.White;
            }
            if (cmbItems.Text == "")
            {


                cmbItems.BackColor = System.Drawing.Color.LightCoral;
                error = 1;
            }
            else
            {
                cmbItems.BackColor = System.Drawing.Color.White;
            }
            if (!decimal.TryParse(txtCurRate.Text, out _))
            {


                txtCurRate.BackColor = System.Drawing.Color.LightCoral;
                error = 1;
            }
            else
            {
                txtCurRate.BackColor = System.Drawing.Color.White;
            }
            string id = Request.QueryString["id"];
            // The account combos are required only in mode "1". In other modes, Page_Load disables
            // them and ASPxButton5 fills them from the bill.
            if (id== "1")
            {

           
            if (ASPxComboBox1.Text == "")
            {


                ASPxComboBox1.BackColor = System.Drawing.Color.LightCoral;
                error = 1;
            }
            else
            {
                ASPxComboBox1.BackColor = System.Drawing.Color.White;
            }
            if (cmbAccount.Text == "")
            {


                cmbAccount.BackColor = System.Drawing.Color.LightCoral;
                error = 1;
            }
            else
            {
                cmbAccount.BackColor = System.Drawing.Color.White;
            }
            }
            if (txtBillNo.Text == "")
            {
               

                txtBillNo.BackColor = System.Drawing.Color.LightCoral;
                error = 1;
            }
            else
            {
                txtBillNo.BackColor = System.Drawing.Color.White;
            }
            try
            {
                // Price uses Convert.ToDecimal inside a try instead of TryParse. The effect is the
                // same: bad text gives a coral box and error 1.
                Convert.ToDecimal(txtPrice.Text);
                txtPrice.BackColor = System.Drawing.Color.White;
            }
            catch
            {
                txtPrice.BackColor = System.Drawing.Color.LightCoral;
                error = 1;
            }

            return error;
        }

        protected void ASPxGridView1_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                ASPxGridView gridView = (ASPxGridView)sender;
                // Stores the focused row's Id in lblGridId, which deleteLine later reads; if no
                // value comes back, the exception is ignored.
                object val = gridView.GetRowValues(gridView.FocusedRowIndex, "Id");
                lblGridId.Text = val.ToString();

            }
            catch
            {
            }
        }

        protected void ASPxComboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        protected void ASPxButton2_Click(object sender, EventArgs e)
        {

        }

        protected void ASPxButton3_Click(object sender, EventArgs e)
        {

        }

        protected void ASPxButton4_Click(object sender, EventArgs e)
        {
            deleteLine();
        }
        public void deleteLine()
        {
            using (EDMSContainer context = new ConnectionStringProvider().GetTenantContext("on"))
            {
                // A label that does not parse leaves id at 0.
                int.TryParse(lblGridId.Text, out int id);

                // Only a line that nothing has been sent from yet is deleted.
                transfor trans = context.transfors.SingleOrDefault(p => p.Id.Equals(id) && p.traQty < 1);
                if (trans != null)
                {
                    context.transfors.Remove(trans);

                    // The ledger entry made together with this line is found by PurId and
                    // EntryType "Single"; both removals go to the database in one SaveChanges.
                    DebitCredit obj = context.DebitCredits.First(p => p.PurId == id && p.EntryType == "Single");
                    context.DebitCredits.Remove(obj);

                    context.SaveChanges();
                }
                // Rebinds whether or not a line was removed.
                ASPxGridView2.DataBind();
            }
        }

        protected void ASPxGridView1_BeforePerformDataSelect(object sender, EventArgs e)
        {
            // Runs before the detail grid selects its data, and puts the master row's key and its
            // ProjectId and AccountId values in session.
            Session["Id"] = (sender as ASPxGridView).GetMasterRowKeyValue();

            Session["ProjectId"] = (sender as ASPxGridView).GetMasterRowFieldValues("ProjectId");
            Session["accountId"] = (sender as ASPxGridView).GetMasterRowFieldValues("AccountId");


            try
            {
                Session["ProjectId"].ToString();
                Session["Id"].ToString();
            }
            catch
            {
            }

        }

        /// <summary>
        /// Loads the first line of the typed bill and copies its two accounts, id and name, into
        /// the combos. If the bill has no lines, First throws and the catch leaves the combos as
        /// they were; a non-numeric number has the same result.
        /// </summary>
        protected void ASPxButton5_Click(object sender, EventArgs e)
        {
            using (EDMSContainer context = new ConnectionStringProvider().GetTenantContext("on"))
            {
                transfor trans;
                try
                {
                    int billId = Convert.ToInt32(txtBillNo.Text);
                    int trabillId = context.TransferBills.FirstOrDefault(p => p.BillNo.Equals(billId)).Id;
                    trans = context.transfors.First(p => p.TransferBillId.Equals(trabillId));
                    if (trans != null)
                    {
                        cmbAccount.Value = trans.AccountId;
                        cmbAccount.Text = trans.Account.Name;
                        ASPxComboBox1.Value = trans.AccountId1;
                        ASPxComboBox1.Text = trans.Account1.Name;

                    }
                }
                catch
                {

                }
            }
        }

        protected void cmbItems_TextChanged(object sender, EventArgs e)
        {
            // A null item value converts to 0.
            int productId = Convert.ToInt32(cmbItems.Value);
            using (EDMSContainer context = new ConnectionStringProvider().GetTenantContext("on"))
            {
                try
                {
                    // The most recent line for this product, by Id, prefills the price; if the
                    // product has no earlier purchase, the price box is cleared.
                    transfor trans = context.transfors.Where(p => p.ProductId == productId).OrderByDescending(p => p.Id).FirstOrDefault();
                    if (trans!= null)
                    {
                        txtPrice.Text = trans.Price.ToString();

                    }
                    else
                    {
                        txtPrice.Text = "";
                    }


                }
                catch
                {

                }
            }
        }
    }
    
}
