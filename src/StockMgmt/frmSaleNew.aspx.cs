/*
 * Runs a sale-invoice entry page. Picking a customer account shows its limit and its outstanding
 * dues. Adding an item line first creates the invoice header and its ledger row if no bill number
 * is shown yet, then saves the line, moves stock counts, recomputes the total and rewrites the
 * invoice's ledger debit. Between postbacks the current invoice lives in lblBillId (id) and
 * txtBillNo (number), and lblTotal carries the total that the receipt entry copies. Each handler
 * opens and disposes its own EDMSContainer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web;
using System.Data;
using System.Data.SqlClient;
using System.Web.Configuration;
using System.Data.Entity;


namespace Online.StockMgmt
{
    public partial class frmSaleNew : System.Web.UI.Page
    {
        private int userId;
        /// <summary>
        /// Set by create or btnLoad_Click. Page fields are not kept between postbacks, so later
        /// requests read the invoice id from lblBillId instead.
        /// </summary>
        private int invId;
        private string invNo = "0";
        /// <summary>
        /// Works only on the first request. It sets the date editor to the current UTC time
        /// converted to Pakistan Standard Time, and it calls UserCatch, which can also fill
        /// lblProject. FindSystemTimeZoneById throws if the host lacks that zone id.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                UIHelper.ApplyUICustomizations(this);
                UserCatch();
                DateTime utcNow = DateTime.UtcNow;
                TimeZoneInfo timeZoneinfo = TimeZoneInfo.FindSystemTimeZoneById("Pakistan Standard Time");
                ASPxDateEdit1.Value = TimeZoneInfo.ConvertTime(utcNow, timeZoneinfo);
                cmbAccount.Focus();
            }
        }
        /// <summary>
        /// Needs lblBillId to hold an integer, because Convert.ToInt32 throws on empty text. It
        /// sums the invoice's charges and line totals separately and writes their sum to lblTotal.
        /// For example, charges of 50 and lines of 300 and 200 show 550.
        /// </summary>
        public void CalculateTotal()
        {
            int saleId = Convert.ToInt32(lblBillId.Text);
            using (EDMSContainer db = new ConnectionStringProvider().GetTenantContext("on"))
            {
                decimal charges = 0;
                decimal total = 0;
                // With no matching rows, SQL SUM returns null, which Entity Framework cannot cast
                // to a non-nullable decimal, so the query throws. The empty catch keeps the sum at
                // 0 and the total still displays.
                try
                {
                    charges = db.SaleInveCharges.Where(p => p.SaleInvId.Equals(saleId)).Sum(p => p.Amount);
                }
                catch
                {

                }
                try
                {
                    total = db.SaleDetails.Where(p => p.SaleInvId.Equals(saleId)).Sum(p => p.Total);
                }
                catch { }
                lblTotal.Text = (charges + total).ToString();
            }

        }
        /// <summary>
        /// Looks up the chosen stock row and prefills its sale price, then moves focus to the price
        /// box, as cmbItems_SelectedIndexChanged does. An id with no stock row leaves the box
        /// unchanged.
        /// </summary>
        protected void cmbItems_TextChanged(object sender, EventArgs e)
        {
            using (EDMSContainer db = new ConnectionStringProvider().GetTenantContext("on"))
            {
                int stockId = Convert.ToInt32(cmbItems.Value);
                Stock stock = db.Stocks.SingleOrDefault(p => p.Id.Equals(stockId));
                if (stock != null)
                {
                    txtSale.Text = stock.SalePrice.ToString();
                    txtSale.Focus();
                }
            }
        }
        /// <summary>
        /// Runs before any data binding, so all three SqlDataSource controls have their connection
        /// string before they select.
        /// </summary>
        protected void Page_Init(Object sender, EventArgs e)
        {
            SqlDataSource1.ConnectionString = ConnectionStringProvider.GetConnectionString();
            SqlDataSource2.ConnectionString = ConnectionStringProvider.GetConnectionString();
            SqlDataSource3.ConnectionString = ConnectionStringProvider.GetConnectionString();
        }
        /// <summary>
        /// Does nothing unless validate returns 0. Any exception in the add flow is shown in
        /// lblStatus instead of failing the page.
        /// </summary>
        protected void ASPxButton1_Click(object sender, EventArgs e)
        {
            if (validate() == 0)
            {
                try
                {
                    using (EDMSContainer db = new ConnectionStringProvider().GetTenantContext("on"))
                    {
                        // An empty bill number means no invoice exists yet. create commits the
                        // header in its own context and fills lblBillId, so the line built below
                        // gets that id.
                        if (txtBillNo.Text == "")
                        {
                            create();
                        }
                        SaleDetail salepro = new SaleDetail();
                        salepro.SalePrice = Convert.ToDecimal(txtSale.Text);
                        salepro.Discount = 0;
                        salepro.Quantity = Convert.ToInt32(txtQty.Text);
                        salepro.Description = "";
                        salepro.StockId = Convert.ToInt32(cmbItems.Value);
                        // validate accepts only an empty value or a decimal here, so empty becomes
                        // 0 and other values parse.
                        if (txtAddExpen.Text == "")
                        {
                            salepro.addExpense = 0;
                        }
                        else
                        {
                            salepro.addExpense = Convert.ToDecimal(txtAddExpen.Text);
                        }
                        salepro.uvwId = UserCatch();

                        // lblBillId is set by create or btnLoad_Click. invId is the fallback only
                        // within the same request.
                        if (lblBillId.Text != "")
                        {
                            salepro.SaleInvId = Convert.ToInt32(lblBillId.Text);
                        }
                        else
                        {
                            salepro.SaleInvId = invId;
                        }

                        db.SaleDetails.Add(salepro);
                        Stock stock = db.Stocks.SingleOrDefault(p => p.Id.Equals(salepro.StockId));

                        // The new line and the stock changes are saved together by the single
                        // SaveChanges inside this block. Without a stock row nothing is saved and
                        // the added line is dropped with the context. For example, FinalQuantity
                        // 10 and QuantitySale 4 with quantity 3 become 7 and 7.
                        if (stock != null)
                        {
                            stock.QuantitySale += salepro.Quantity;
                            stock.FinalQuantity = stock.FinalQuantity - salepro.Quantity;
                            db.SaveChanges();
                            // CalculateTotal must run first. updateDebitCredit copies lblTotal
                            // into the receipt row, so a stale label would write the old total.
                            CalculateTotal();
                            updateDebitCredit();
                            ASPxGridView1.DataBind();
                            txtQty.Text = "";
                            txtSale.Text = "";
                            cmbItems.Text = "";
                            cmbItems.Focus();
                        }
                    }
                }
                catch (Exception ex)
                {
                    lblStatus.Text = ex.Message;
                }

            }
        }

        /// <summary>
        /// Shows the selected account's limit and name, then its dues: all Rs debits minus all Rs
        /// credits. For example, debits 1200 and credits 800 give 400, shown in red because it is
        /// positive.
        /// </summary>
        protected void ASPxComboBox2_SelectedIndexChanged(object sender, EventArgs e)
        {

            using (EDMSContainer db = new ConnectionStringProvider().GetTenantContext("on"))
            {
                int accId = Convert.ToInt32(cmbAccount.Value);
                #region accountInfo
                Account acc = db.Accounts1.SingleOrDefault(p => p.Id.Equals(accId));
                lblLimit.Text = acc.Limit.ToString();
                txtCustName.Text = acc.Name;
                try
                {
                    decimal debit = db.DebitCredits.Where(p => p.AccountId.Equals(accId) && p.Currency.Equals("Rs")).Sum(p => p.Debit);
                    decimal credit = db.DebitCredits.Where(p => p.AccountId.Equals(accId) && p.Currency.Equals("Rs")).Sum(p => p.Credit);
                    decimal dues = debit - credit;
                    if (dues > 0)
                    {
                        lblDues.ForeColor = System.Drawing.Color.Red;
                    }
                    lblDues.Text = dues.ToString();

                }
                catch
                {
                    lblDues.Text = "0";
                }
                cmbItems.Focus();
                #endregion
            }

        }
        protected void cmbItems_SelectedIndexChanged(object sender, EventArgs e)
        {
            using (EDMSContainer db = new ConnectionStringProvider().GetTenantContext("on"))
            {
                int stockId = Convert.ToInt32(cmbItems.Value);
                Stock stock = db.Stocks.SingleOrDefault(p => p.Id.Equals(stockId));
                if (stock != null)
                {

                    txtSale.Text = stock.SalePrice.ToString();
                    txtSale.Focus();
                }
            }
        }
        /// <summary>
        /// Adds one ledger row that credits amount to the AccountId column of the selected cmbItems
        /// entry. It takes SaleInvId from the txtBillNo text and StockId from detailId.
        /// </summary>
        public void insertStockDebit(int detailId, int amount)
        {
            using (EDMSContainer db = new ConnectionStringProvider().GetTenantContext("on"))
            {
                DebitCredit credit = new DebitCredit();
                credit.Credit = amount;
                credit.Debit = 0;
                credit.Type = "فروخت";
                credit.Date = DateTime.Now;
                credit.Description = "فروخت بل " + txtBillNo.Text;
                credit.Status = "Status";
                credit.AccountId = Convert.ToInt32(cmbItems.SelectedItem.GetValue("AccountId"));
                credit.Currency = "Rs";
                credit.SaleInvId = Convert.ToInt32(txtBillNo.Text);
                credit.StockId = detailId;
                credit.uvwId = UserCatch();
                credit.EntryType = "Single";
                credit.EditBy = "";
                credit.Closed = "false";
                db.DebitCredits.Add(credit);
                db.SaveChanges();
            }
        }
        /// <summary>
        /// Returns the id stored under "userId" in the application Cache when present. Otherwise,
        /// for an authenticated user, it looks up the uvw row by login name, fills lblProject and
        /// returns that row's Id. With no cache entry and no authenticated user,
        /// Convert.ToInt32(null) yields 0.
        /// </summary>
        int UserCatch()
        {
            var cachedUserId = Cache["userId"];
            if (cachedUserId == null)
            {
                if (HttpContext.Current.User.Identity.IsAuthenticated)
                {
                    using (EDMSContainer db = new ConnectionStringProvider().GetTenantContext("on"))
                    {
                        string userName = HttpContext.Current.User.Identity.Name;
                        uvw user = db.uvws.SingleOrDefault(p => p.unm.Equals(userName));
                        lblProject.Text = user.ProjectId.ToString();
                        cachedUserId = user.Id;
                    }
                }
            }
            return Convert.ToInt32(cachedUserId);
        }
        /// <summary>
        /// Inside one serializable transaction, inserts the invoice header and then a zero-amount
        /// ledger row for the customer account. Disposing the transaction without Commit rolls both
        /// back if either step throws. Only after the commit are the id and number copied into
        /// fields and controls.
        /// </summary>
        public void create()
        {
            using (EDMSContainer db = new ConnectionStringProvider().GetTenantContext("on"))
            using (var transaction = db.Database.BeginTransaction(System.Data.IsolationLevel.Serializable))
            {
                SaleInv sale = new SaleInv();
                sale.Date = Convert.ToDateTime(ASPxDateEdit1.Value);
                sale.AccountId = Convert.ToInt32(cmbAccount.Value);
                // Requires an account of type "Current Stock" to exist; otherwise reading .Id
                // throws and nothing is committed.
                sale.AccountId1 = db.Accounts1.FirstOrDefault(p => p.Type == "Current Stock").Id;
                sale.InvNo = DataAccess.NextInvoiceNo(db);
                sale.CustName = txtCustName.Text;
                sale.Note = "Note";
                sale.OtherExpanse = "0";
                sale.uvwId = UserCatch();
                // Copies the dues that ASPxComboBox2_SelectedIndexChanged displayed; an empty
                // label makes Convert.ToDecimal throw.
                sale.PrvDues = Convert.ToDecimal(lblDues.Text);
                db.SaleInvs.Add(sale);
                // Saving here assigns sale.Id, which the ledger row below needs for its SaleInvId.
                db.SaveChanges();
                //insert Debit Credit
                DebitCredit credit = new DebitCredit();
                // Both amounts start at 0. updateDebitCredit later finds this row by invoice id,
                // account id and this Type value, and sets its Debit to the invoice total.
                credit.Credit = 0;
                credit.Debit = 0;
                credit.Type = "فروخت";
                credit.Date = DateTime.Now;
                credit.Description = "فروخت بل " + sale.InvNo;
                credit.Status = "Status";
                credit.AccountId = Convert.ToInt32(cmbAccount.Value);
                credit.Currency = "Rs";
                credit.SaleInvId = sale.Id;
                credit.uvwId = UserCatch();
                credit.EntryType = "Single";
                credit.EditBy = "";
                credit.Closed = "false";
                db.DebitCredits.Add(credit);
                db.SaveChanges();
                transaction.Commit();
                invId = sale.Id;
                invNo = sale.InvNo;
                lblBillId.Text = sale.Id.ToString();
                txtBillNo.Text = sale.InvNo;
            }
        }
        /// <summary>
        /// Removes the line whose id ASPxGridView1_SelectionChanged put in lblGridId, undoing what
        /// ASPxButton1_Click did to stock. For example, FinalQuantity 7 and QuantitySale 7 with
        /// quantity 3 return to 10 and 4. Any failure, such as an empty lblGridId, is swallowed.
        /// </summary>
        protected void ASPxButton2_Click(object sender, EventArgs e)
        {
            using (EDMSContainer db = new ConnectionStringProvider().GetTenantContext("on"))
            {
                try
                {
                    int id = Convert.ToInt32(lblGridId.Text);
                    SaleDetail saleDetail = db.SaleDetails.SingleOrDefault(p => p.Id.Equals(id));
                    Stock stock = db.Stocks.SingleOrDefault(p => p.Id.Equals(saleDetail.StockId));
                    if (stock != null)
                    {
                        stock.FinalQuantity = stock.FinalQuantity + saleDetail.Quantity;
                        stock.QuantitySale -= saleDetail.Quantity;
                        db.SaleDetails.Remove(saleDetail);
                        db.SaveChanges();
                        CalculateTotal();
                        updateDebitCredit();
                    }
                    ASPxGridView1.DataBind();
                }
                catch { }
            }
        }
        protected void ASPxButton3_Click(object sender, EventArgs e)
        {
            // Passes the bill number, not the numeric id, to the report page through
            // Session["id"].
            Session["id"] = txtBillNo.Text;
            Response.Redirect("~/StockMgmt/XtraReportSaleInv1.aspx");
        }
        /// <summary>
        /// Runs after the grid deletes a row through its data source, so the ledger debit matches
        /// the remaining lines.
        /// </summary>
        protected void ASPxGridView1_RowDeleted(object sender, DevExpress.Web.Data.ASPxDataDeletedEventArgs e)
        {
            updateDebitCredit();

        }
        /// <summary>
        /// Stores the focused row's Id for ASPxButton2_Click. When no row is focused, the exception
        /// is swallowed and the label keeps its old value.
        /// </summary>
        protected void ASPxGridView1_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                ASPxGridView g = (ASPxGridView)sender;
                object id = g.GetRowValues(g.FocusedRowIndex, new string[] { "Id" });
                lblGridId.Text = id.ToString();
            }
            catch
            {
            }
        }
        /// <summary>
        /// Rewrites the invoice's ledger debit as line totals plus charges, and sets the receipt
        /// row's Credit from lblTotal when that row exists. Rows are matched by the invoice id in
        /// lblBillId and the account in cmbAccount.Value. For example, lines of 500 and charges of
        /// 50 give Debit 550.
        /// </summary>
        public void updateDebitCredit()
        {
            int saleId = Convert.ToInt32(lblBillId.Text);
            using (EDMSContainer db = new ConnectionStringProvider().GetTenantContext("on"))
            {
                decimal charges = 0;
                try
                {
                    charges = db.SaleInveCharges.Where(p => p.SaleInvId.Equals(saleId)).Sum(p => p.Amount);
                }
                catch
                {

                }
                int accountId = Convert.ToInt32(cmbAccount.Value);
                #region Sale
                try
                {
                    DebitCredit debit = db.DebitCredits.FirstOrDefault(p => p.SaleInvId.Equals(saleId) && p.AccountId.Equals(accountId) && p.Type.Equals("فروخت"));
                    // Zeroing comes before the Sum. With no lines left, Sum throws, the catch
                    // skips the assignment, and the final SaveChanges stores 0. With no matching
                    // ledger row, the null access is caught and nothing changes.
                    debit.Debit = 0;

                    decimal total = db.SaleDetails.Where(p => p.SaleInvId.Equals(saleId)).Sum(p => p.Total);

                    debit.Debit = total + charges;

                }
                catch
                {

                }
                #endregion
                #region debitCredit

                try
                {
                    DebitCredit debitCredit = db.DebitCredits.FirstOrDefault(p => p.SaleInvId.Equals(saleId) && p.AccountId.Equals(accountId) && p.Type.Equals("وصول"));
                    if (debitCredit != null)
                    {
                        // Copies the on-screen total, so callers run CalculateTotal first.
                        debitCredit.Credit = Convert.ToDecimal(lblTotal.Text);
                        db.SaveChanges();
                    }
                }
                catch
                {
                }
                #endregion

                // Persists the Debit set in the Sale region; the receipt region saves its own
                // change.
                db.SaveChanges();
            }
        }
        /// <summary>
        /// Returns 1 if any field is invalid, otherwise 0. Every check runs, so each bad field is
        /// marked, not just the first. txtAddExpen may be empty, but text that is not a decimal
        /// fails.
        /// </summary>
        public int validate()
        {
            int error = 0;
            if (cmbAccount.Text == "")
            {
                cmbAccount.BackColor = System.Drawing.Color.LightCoral;
                error = 1;
            }
            else
            {
                cmbAccount.BackColor = System.Drawing.Color.White;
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
            if (!decimal.TryParse(txtSale.Text, out _))
            {
                txtSale.BackColor = System.Drawing.Color.LightCoral;
                error = 1;
            }
            else
            {
                txtSale.BackColor = System.Drawing.Color.White;
            }
            if (!int.TryParse(txtQty.Text, out _))
            {
                txtQty.BackColor = System.Drawing.Color.LightCoral;
                error = 1;
            }
            else
            {
                txtQty.BackColor = System.Drawing.Color.White;
            }
            if (txtAddExpen.Text != "" && !decimal.TryParse(txtAddExpen.Text, out _))
            {
                txtAddExpen.BackColor = System.Drawing.Color.LightCoral;
                error = 1;
            }
            else
            {
                txtAddExpen.BackColor = System.Drawing.Color.White;
            }
            return error;
        }

        /// <summary>
        /// Needs a bill number. It keeps one receipt row per invoice and account: it inserts one
        /// crediting the full lblTotal, or updates the existing row's Credit. Errors, such as an
        /// empty lblTotal, are swallowed.
        /// </summary>
        protected void btnCashReceive_Click(object sender, EventArgs e)
        {
            if (txtBillNo.Text != "")
            {
                int id = Convert.ToInt32(lblBillId.Text);
                using (EDMSContainer db = new ConnectionStringProvider().GetTenantContext("on"))
                {
                    try
                    {
                        int accountId = Convert.ToInt32(cmbAccount.Value);

                        DebitCredit debitCredit = db.DebitCredits.FirstOrDefault(p => p.SaleInvId.Equals(id) && p.AccountId.Equals(accountId) && p.Type.Equals("وصول"));
                        if (debitCredit == null)
                        {
                            DebitCredit credit = new DebitCredit();
                            credit.Credit = Convert.ToDecimal(lblTotal.Text);
                            credit.Debit =0;
                            credit.Type = "وصول";
                            credit.Date = DateTime.Now;
                            credit.Description = "وصول " + txtBillNo.Text;
                            credit.Status = "Status";
                            credit.AccountId = Convert.ToInt32(cmbAccount.Value);
                            credit.Currency = "Rs";
                            credit.SaleInvId = Convert.ToInt32(lblBillId.Text);
                            credit.uvwId = UserCatch();
                            credit.EntryType = "Single";
                            credit.EditBy = "";
                            credit.Closed = "false";
                            db.DebitCredits.Add(credit);
                            db.SaveChanges();
                        }
                        else
                        {
                            debitCredit.Credit =Convert.ToDecimal(lblTotal.Text);
                            db.SaveChanges();
                        }
                    }
                    catch
                    {
                    }

                }
            }
        }
        protected void btnSaveCust_Click(object sender, EventArgs e)
        {
            // Both the number and the id must be present, so the customer name is saved only on an
            // invoice that exists.
            if (txtBillNo.Text != "" && lblBillId.Text != "")
            {
                int saleId = Convert.ToInt32(lblBillId.Text);
                using (EDMSContainer db = new ConnectionStringProvider().GetTenantContext("on"))
                {
                    try
                    {
                        SaleInv saleInv = db.SaleInvs.FirstOrDefault(p => p.Id == saleId);
                        if (saleInv != null)
                        {
                            saleInv.CustName = txtCustName.Text;
                            db.SaveChanges();
                        }
                    }
                    catch
                    {

                    }
                }
            }
        }
        /// <summary>
        /// Loads the invoice whose InvNo matches txtBillNo, shows its account and customer, rebinds
        /// the grid and recomputes the total. When no invoice matches, the null access throws and
        /// the catch clears the bill fields. The next add then creates a new invoice.
        /// </summary>
        protected void btnLoad_Click(object sender, EventArgs e)
        {
            using (EDMSContainer db = new ConnectionStringProvider().GetTenantContext("on"))
            {
                try
                {
                    string id = txtBillNo.Text;
                    SaleInv sale = db.SaleInvs.FirstOrDefault(p => p.InvNo == id);
                    cmbAccount.Text = sale.Account.Name;
                    txtCustName.Text = sale.CustName;
                    lblBillId.Text = sale.Id.ToString();
                    invId =  sale.Id;
                    ASPxGridView1.DataBind();
                    CalculateTotal();
                    txtBillNo.BackColor = System.Drawing.Color.White;
                }
                catch
                {
                    txtBillNo.BackColor = System.Drawing.Color.LightCoral;
                    txtBillNo.Text = "";
                    lblBillId.Text = "";
                    lblTotal.Text = "";
                }
            }
        }

    }


}
