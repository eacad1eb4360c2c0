/*
 * Records an expense against a transfer picked in a grid and posts it as a credit and a debit
 * ledger row. Page_Load finds the signed-in user's row and keeps its id in userId for the request.
 * Selecting a grid row copies that transfer's Id and AccountId1 into lblTransfId and lblStockId.
 * The save button runs validate, then in one serializable transaction inserts the ExpanseDetail
 * and both DebitCredit rows, which share a voucher number and the expense id, and commits before
 * clearing the inputs.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Configuration;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web;
using DevExpress.Web.Data;
using System.Data.Entity;
using System.Data.Entity.Validation;

namespace Online.StockMgmt
{
    public partial class frmRufSale : System.Web.UI.Page
    {
        /// <summary>
        /// Set by Page_Load on every request, and Load runs before the button's click event, so the
        /// click handler sees the current user's id. It stays 0 when the request is not
        /// authenticated.
        /// </summary>
        int userId;
        int accountId;
        int transferId;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (HttpContext.Current.User.Identity.IsAuthenticated)
            {
                
                using (var db = new ConnectionStringProvider().GetTenantContext("on"))
                {
                    var userName = HttpContext.Current.User.Identity.Name;
                    var data = from o in db.uvws
                               where o.unm.Equals(userName)
                               select o;
                    var user = data.SingleOrDefault();
                    lblProjects.Text = user.ProjectId.ToString();
                    userId = user.Id;
                }
            }
        }

        protected void Page_Init(object sender, EventArgs e)
        {
            // Set during Init, before data-bound controls query these sources, so those controls
            // use the configured connection.
            SqlDataSource1.ConnectionString = ConnectionStringProvider.GetConnectionString();
            SqlDataSource5.ConnectionString = ConnectionStringProvider.GetConnectionString();
            SqlDataSource6.ConnectionString = ConnectionStringProvider.GetConnectionString();
        }
        protected void ASPxGridView1_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                // The focused row supplies the values. Any exception is swallowed and leaves both
                // labels with their earlier text, or empty if no row was ever chosen.
                ASPxGridView gv = (ASPxGridView)sender;

                object keyValue1 = gv.GetRowValues(gv.FocusedRowIndex, "Id");
                object keyValue2 = gv.GetRowValues(gv.FocusedRowIndex, "AccountId1");
                lblTransfId.Text = keyValue1.ToString();
                lblStockId.Text = keyValue2.ToString();
            }
            catch
            {
            }
        }

        protected void ASPxButton1_Click(object sender, EventArgs e)
        {

            // validate returns 0 only when quantity, rate and both grid-filled labels are
            // non-empty. Otherwise nothing is saved.
            if (validate() == 0)
            {
                using (var db = new ConnectionStringProvider().GetTenantContext("on"))
                using (var tran = db.Database.BeginTransaction(System.Data.IsolationLevel.Serializable))
                {
                    ExpanseDetail expDetail = new ExpanseDetail();
                    expDetail.Expanse = Convert.ToInt32(txtQty.Text);
                    expDetail.currency = cmbUnit.Text;
                    expDetail.Rate = Convert.ToDecimal(txtCurRate.Text);
                    expDetail.Date = System.DateTime.Now;
                    expDetail.Detail = txtPurDetail.Text;
                    expDetail.AccountId = Convert.ToInt32(lblStockId.Text);
                    expDetail.uvwId = userId;
                    expDetail.transforId = Convert.ToInt32(lblTransfId.Text);
                    db.ExpanseDetails.Add(expDetail);
                    // Saved first so the database assigns expDetail.Id, which both ledger rows
                    // reference through expId; all three saves commit together at the end.
                    db.SaveChanges();

                    var query = from c in db.transfors
                                where c.Id.Equals(expDetail.transforId)
                                select c;
                    var transfer = query.SingleOrDefault();

                    var debCrd = new DebitCredit();
                    // The amount is quantity times rate times the transfer's Qty. Convert.ToInt32
                    // rounds ties to even, so 5 × 2.5 × 3 = 37.5 becomes 38, and 5 × 2.5 × 1 =
                    // 12.5 becomes 12.
                    debCrd.Credit = Convert.ToInt32(expDetail.Expanse * expDetail.Rate * transfer.Qty);
                    debCrd.Debit = 0;
                    debCrd.Type = "خرچ";
                    debCrd.Date = System.DateTime.Now;
                    debCrd.Description = txtPurDetail.Text;
                    debCrd.Status = "Open";
                    // Voucher number follows the highest in the ledger; the serializable
                    // transaction keeps two users from taking the same one.
                    int voucherNo = DataAccess.NextVoucherNo(db);
                    debCrd.VoucherNo = voucherNo;
                    debCrd.EntryType = "Double";
                    debCrd.EditBy = "";
                    debCrd.Closed = "false";
                    // The credit goes to the account picked in cmbAccount, while the matching
                    // debit below goes to the transfer's AccountId1.
                    debCrd.AccountId = Convert.ToInt32(cmbAccount.Value);
                    debCrd.Currency = cmbUnit.Text;
                    debCrd.expId = expDetail.Id;
                    debCrd.uvwId = userId;
                    db.DebitCredits.Add(debCrd);
                    // Nothing is committed until the debit row is saved too, so a failure later
                    // on leaves neither the expense nor the credit row.
                    db.SaveChanges();

                    var debCrd2 = new DebitCredit();
                    debCrd2.Credit = 0;
                    // Built from the same three factors as the credit, with Qty reached through
                    // expDetail's transfor navigation.
                    debCrd2.Debit = Convert.ToInt32(expDetail.Expanse * expDetail.Rate * expDetail.transfor.Qty);
                    debCrd2.Type = "خرچ";
                    debCrd2.Date = System.DateTime.Now;
                    debCrd2.Description = txtPurDetail.Text;
                    debCrd2.Status = "Open";
                    debCrd2.VoucherNo = voucherNo;
                    debCrd2.EntryType = "Double";
                    debCrd2.EditBy = "";
                    debCrd2.Closed = "false";
                    var query2 = from c in db.transfors
                                 where c.Id.Equals(expDetail.transforId)
                                 select c;
                    var transfer2 = query2.SingleOrDefault();
                    debCrd2.AccountId = transfer2.AccountId1;
                    debCrd2.Currency = cmbUnit.Text;
                    debCrd2.expId = expDetail.Id;
                    debCrd2.uvwId = userId;
                    db.DebitCredits.Add(debCrd2);
                    db.SaveChanges();
                    // If any save above throws, the transaction is disposed without Commit and all
                    // three inserts roll back.
                    tran.Commit();

                    transferId = 0;
                    accountId = 0;
                    // The inputs are cleared only after a successful commit. The two labels keep
                    // their values, so another click records against the same transfer.
                    txtQty.Text = "";
                    txtCurRate.Text = "";
                    txtPurDetail.Text = "";
                    ASPxGridView1.DataBind();
                    cmbAccount.Focus();
                }
            }

        }

        public int validate()
        {
            // Returns 1 if any required value is empty and 0 otherwise. Each text box is
            // recoloured on every call, coral when empty and white when filled, so an old
            // highlight clears once the box is filled.
            int error = 0;
            if (txtQty.Text == "")
            {
                txtQty.BackColor = System.Drawing.Color.LightCoral;
                error = 1;
            }
            else
            {
                txtQty.BackColor = System.Drawing.Color.White;
            }
            if (txtCurRate.Text == "")
            {
                txtCurRate.BackColor = System.Drawing.Color.LightCoral;
                error = 1;
            }
            else
            {
                txtCurRate.BackColor = System.Drawing.Color.White;
            }
            // The labels get no highlight, because they are filled only by selecting a grid row.
            // An empty one means no transfer has been chosen.
            if (lblStockId.Text == "")
            {
                error = 1;
            }
            if (lblTransfId.Text == "")
            {
                error = 1;
            }
            return error;
        }
    }
}
