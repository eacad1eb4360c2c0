/*
 * Records an exchange as two DebitCredit rows that share one voucher number. The first row puts
 * the entered amount on one side of the first account. The second puts amount times rate on the
 * opposite side of the second account. Page_Load resolves the signed-in user on every request. The
 * button validates, then inserts a new pair when no voucher number is shown, or rewrites the
 * existing pair when one is. Picking a grid row loads that voucher's pair into the form, which
 * sends the next click down the update path.
 */
using DevExpress.Web;
using System;
using System.Data;
using System.Linq;
using System.Web.UI;
using DevExpress.Web.Internal;
using System.Data.OleDb;
using System.Data.SqlClient;

namespace Online.Finance
{
    public partial class frmCurrencyPurchase : System.Web.UI.Page
    {
        /// <summary>
        /// Filled by Page_Load on every request, because each request gets a new page instance.
        /// validate rejects a zero, and save stamps it on both rows.
        /// </summary>
        private int userId;
        #region Page_Events
        

        protected void Page_Load(object sender, EventArgs e)
        {
            // Looks up the uvw whose unm equals the signed-in name. It shows that user's ProjectId
            // in lblProjects and keeps the Id for later handlers.
            using (EDMSContainer db = new ConnectionStringProvider().GetTenantContext("on"))
            {
                string userName = System.Web.HttpContext.Current.User.Identity.Name;

                uvw user = db.uvws.SingleOrDefault(p => p.unm.Equals(userName));
                lblProjects.Text = user.ProjectId.ToString();
                userId = user.Id;
                if (!IsPostBack)
                {
                    // On first load only: entry date is now, the range start is the first of this
                    // month, and the range end is tomorrow. Postbacks keep whatever the user
                    // chose.
                    ASPxDateEdit1.Value = DateTime.Now;
                    DateTime today = DateTime.Now;
                    var month = new DateTime(today.Year, today.Month, 1);
                    ASPxDateEdit3.Value = month;
                    ASPxDateEdit2.Value = today.AddDays(1);
                }
            }

        }

        protected void Page_Init(object sender, EventArgs e)
        {
            SqlDataSource3.ConnectionString = ConnectionStringProvider.GetConnectionString();
            SqlDataSource4.ConnectionString = ConnectionStringProvider.GetConnectionString();
            SqlDataSource5.ConnectionString = ConnectionStringProvider.GetConnectionString();
        }

        protected void ASPxButton1_Click(object sender, EventArgs e)
        {
            // validate returns 0 only when every required field is filled. An empty voucher box
            // means a new pair; a filled one means the pair loaded from the grid is rewritten.
            if (validate() == 0)
            {
                if (txtVoucherNo.Text == "")
                {
                    save();
                }
                else
                {
                    saveUpdate();
                    Response.Redirect("~/Finance/frmCurrencyPurchase.aspx");
                }

            }

        }

        public void save()
        {

            // Serializable isolation covers both inserts and the voucher number lookup. If
            // anything throws before Commit, disposing the transaction discards both rows.
            using (EDMSContainer tenantContext = new ConnectionStringProvider().GetTenantContext("on"))
            using (var transaction = tenantContext.Database.BeginTransaction(IsolationLevel.Serializable))
            {
                DebitCredit row1 = new DebitCredit();
                // The first entry type value puts the amount in Debit. Any other value puts it in
                // Credit and stores the second entry type value.
                if (cmbEntryType.Text == "خرید")
                {
                    row1.Credit = 0;
                    row1.Debit = Convert.ToInt32(txtDebit.Text);
                    row1.EntryType = "خرید";
                }
                else
                {
                    row1.Debit = 0;
                    row1.Credit = Convert.ToInt32(txtDebit.Text);
                    row1.EntryType = "فروخت";
                }
                row1.Date = Convert.ToDateTime(ASPxDateEdit1.Value);
                row1.Description = txtDesc.Text;
                row1.Type = cmbType.Text;
                row1.Status = "";
                row1.AccountId = Convert.ToInt32(cmbAccount.Value);
                row1.Currency = cmbCurrency2.Text;
                row1.uvwId = userId;
                // Read inside the same context and transaction as the inserts.
                row1.VoucherNo = DataAccess.NextVoucherNo(tenantContext);
                row1.EditBy = "";
                // Rate is stored only for currencies other than "Rs".
                if (row1.Currency !="Rs")
                {
                    row1.Rate = Convert.ToDecimal(txtRate.Text);
                }
                row1.Closed = "false";
                tenantContext.DebitCredits.Add(row1);
                try
                {
                    tenantContext.SaveChanges();
                    
                    //second row
                    DebitCredit row2 = row1;
                    // row2 keeps the voucher number, date, description, type and user set above,
                    // so update and saveUpdate can find the pair by VoucherNo. Only currency,
                    // account and amounts change.
                    row2.Currency = cmbCurrency.Text;
                    int debit = Convert.ToInt32(txtDebit.Text);
                    decimal rate = Convert.ToDecimal(txtRate.Text);
                    if (cmbEntryType.Text == "خرید")
                    {
                        row2.Debit =0;
                        // Convert.ToInt32 rounds half to even. For example, amount 101 at rate 2.5
                        // gives 252.5, which is stored as 252.
                        row2.Credit = Convert.ToInt32(rate * debit);
                    }
                    else
                    {
                        row2.Credit =0;
                        row2.Debit = Convert.ToInt32(rate * debit);
                    }
                    
                    row2.AccountId = Convert.ToInt32(cmbAccount2.Value);
                    tenantContext.DebitCredits.Add(row2);
                    tenantContext.SaveChanges();
                    // Commits only after both rows saved. A failure shows its message in lblStatus
                    // instead.
                    transaction.Commit();
                    Response.Redirect("~/Finance/frmCurrencyPurchase.aspx");
                }
                catch (Exception ex) { lblStatus.Text = ex.Message; }
            }

        }
        public void saveUpdate()
        {
            using (EDMSContainer tenantContext = new ConnectionStringProvider().GetTenantContext("on"))
            {
                int voucher = Convert.ToInt32(txtVoucherNo.Text);
                var list = tenantContext.DebitCredits.Where(item => item.VoucherNo == voucher).ToList();
                // list[0] is taken as the first row and list[1] as the second. A positive Debit in
                // the first row marks a purchase. If neither column is positive, nothing is edited
                // and SaveChanges has nothing to write. Currency and date stay as stored.
                bool purchase = list[0].Debit > 0;
                if (purchase || list[0].Credit > 0)
                {
                    if (purchase)
                        list[0].Debit = Convert.ToInt32(txtDebit.Text);
                    else
                        list[0].Credit = Convert.ToInt32(txtDebit.Text);
                    list[0].Description = txtDesc.Text;
                    list[0].AccountId = Convert.ToInt32(cmbAccount.Value);
                    list[0].Type = cmbType.Text;
                    list[0].EntryType = cmbEntryType.Text;
                    list[0].Rate = Convert.ToDecimal(txtRate.Text);
                    int debit = Convert.ToInt32(txtDebit.Text);
                    decimal rate = Convert.ToDecimal(txtRate.Text);
                    // The second row gets rate times amount on the side opposite the first row.
                    if (purchase)
                        list[1].Credit = Convert.ToInt32(rate * debit);
                    else
                        list[1].Debit = Convert.ToInt32(rate * debit);
                    list[1].Description = txtDesc.Text;
                    list[1].AccountId = Convert.ToInt32(cmbAccount2.Value);
                    list[1].Type = cmbType.Text;
                    list[1].EntryType = cmbEntryType.Text;
                    list[1].Rate = Convert.ToDecimal(txtRate.Text);
                }

                tenantContext.SaveChanges();

            }
        }

        public int validate()
        {
            // Checks every field instead of stopping at the first gap, so all empty ones turn
            // LightCoral and filled ones go back to White. Returns 1 on any failure.
            int result = 0;
            if (cmbAccount2.Text == "")
            {
                cmbAccount2.BackColor = System.Drawing.Color.LightCoral;
                result = 1;
            }
            else
            {
                cmbAccount2.BackColor = System.Drawing.Color.White;
            }

            if (cmbEntryType.Text == "")
            {
                cmbEntryType.BackColor = System.Drawing.Color.LightCoral;
                result = 1;
            }
            else
            {
                cmbEntryType.BackColor = System.Drawing.Color.White;
            }
            if (txtDebit.Text == "")
            {
                txtDebit.BackColor = System.Drawing.Color.LightCoral;
                result = 1;
            }
            else
            {
                txtDebit.BackColor = System.Drawing.Color.White;
            }
            if (txtRate.Text == "")
            {
                txtRate.BackColor = System.Drawing.Color.LightCoral;
                result = 1;
            }
            else
            {
                txtRate.BackColor = System.Drawing.Color.White;
            }

            // Zero means Page_Load did not resolve a user id.
            if (userId == 0)
            {
                result = 1;
            }
            if (cmbAccount.Text == "")
            {
                cmbAccount.BackColor = System.Drawing.Color.LightCoral;
                result = 1;
            }
            else
            {
                cmbAccount.BackColor = System.Drawing.Color.White;
            }
            if (cmbCurrency.Text == "")
            {
                cmbCurrency.BackColor = System.Drawing.Color.LightCoral;
                result = 1;
            }
            else
            {
                cmbCurrency.BackColor = System.Drawing.Color.White;
            }
            return result;
        }
        #endregion

        protected void txtRate_TextChanged(object sender, EventArgs e)
        {
            calculate();
        }

        public void calculate()
        {
            // Runs only when both boxes have text. For example, amount 100 and rate 2.5 show
            // "250.0", because decimal keeps the rate's scale.
            if (txtRate.Text != "" && txtDebit.Text != "")
            {
                decimal rate = Convert.ToDecimal(txtRate.Text);
                decimal debit = Convert.ToDecimal(txtDebit.Text);
                txtTotal.Text = (debit * rate).ToString();
            }
        }

        protected void txtDebit_TextChanged(object sender, EventArgs e)
        {
            calculate();
        }
        protected void ASPxGridView1_SelectionChanged(object sender, EventArgs e)
        {
            
            try
            {
                DevExpress.Web.ASPxGridView grid = (DevExpress.Web.ASPxGridView)sender;
                // Reads VoucherNo from the focused row. Any exception is swallowed, so the form
                // may be only partly filled.
                object keyValue = grid.GetRowValues(grid.FocusedRowIndex, "VoucherNo");
                txtVoucherNo.Text = keyValue.ToString();
                update();
            }
            catch { }
        }

        public void update()
        {
            lblStatus.Text = "Editing";
            ASPxButton1.Text = "Update";
            // Loads both rows of the voucher. Leaving the number in txtVoucherNo is what makes the
            // next button click call saveUpdate.
            using (EDMSContainer tenantContext = new ConnectionStringProvider().GetTenantContext("on"))
            {
                int voucher = Convert.ToInt32(txtVoucherNo.Text);
                var list = tenantContext.DebitCredits.Where(item => item.VoucherNo == voucher).ToList();
                //first row
                cmbAccount.Value = list[0].AccountId;
                cmbAccount.Text = list[0].Account.Name;
                cmbType.Text = list[0].Type;
                txtDesc.Text = list[0].Description;
                cmbCurrency2.Text = list[0].Currency;
                ASPxDateEdit1.Value = list[0].Date;
                cmbEntryType.Text = list[0].EntryType;
                txtRate.Text = list[0].Rate.ToString();
                // The amount comes from whichever side of the first row is positive.
                if (list[0].Debit > 0)
                {
                    txtDebit.Text = list[0].Debit.ToString();
                }
                else
                {
                    txtDebit.Text = list[0].Credit.ToString();
                }
                //second row
                cmbCurrency.Text = list[1].Currency;
                cmbAccount2.Value = list[1].AccountId;
                cmbAccount2.Text = list[1].Account.Name;

            }

        }

    }

}
