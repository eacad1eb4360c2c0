/*
 * Records a sale invoice line by line. The first item added creates a SaleInv header and a
 * zero-valued ledger entry for the customer account. Each item then writes a SaleDetail, moves
 * quantity out of its Stock row and adds a credit entry for the item's account. After each add,
 * delete or extra charge, updateDebitCredit sets the customer entry's Debit to the detail totals
 * plus charges. txtBillNo carries the invoice Id between postbacks, so create() must run before
 * any step that converts it, and each database method opens its own tenant context and saves on
 * its own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Caching;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web;
using DevExpress.Web.Data;
using DevExpress.Data;
using System.Reflection;

namespace Online
{
    public partial class frmSale : System.Web.UI.Page
    {
        /// <summary>
        /// invId is set only by create() within the same request; as a plain field it is not kept
        /// across postbacks, so txtBillNo is what carries the current invoice forward.
        /// </summary>
        int userId, invId;
        protected void Page_Load(object sender, EventArgs e)
        {
            // Setup runs once, so on postbacks the posted date and account values are kept instead
            // of being reset.
            if (!IsPostBack)
            {
                UIHelper.ApplyUICustomizations(this);
                // Called for its side effect: for a signed-in user with no cached Id it fills
                // lblProject.
                UserCatch();
                DateTime utcNow = DateTime.UtcNow;
                TimeZoneInfo pakistanZone = TimeZoneInfo.FindSystemTimeZoneById("Pakistan Standard Time");
                // Converts UTC to Pakistan time so the invoice date defaults to that local
                // wall-clock time whatever the server's own zone is.
                ASPxDateEdit1.Value = TimeZoneInfo.ConvertTime(utcNow, pakistanZone);

                cmbAccount.Focus();
            }
        }
        /// <summary>
        /// Init runs before Load and before the data sources select, so all four SqlDataSource
        /// controls have their connection string before any grid or combo binds.
        /// </summary>
        protected void Page_Init(object sender, EventArgs e)
        {
            SqlDataSource1.ConnectionString = ConnectionStringProvider.GetConnectionString();
            SqlDataSource2.ConnectionString = ConnectionStringProvider.GetConnectionString();
            SqlDataSource3.ConnectionString = ConnectionStringProvider.GetConnectionString();
            SqlDataSource4.ConnectionString = ConnectionStringProvider.GetConnectionString();
        }

        protected void ASPxButton1_Click(object sender, EventArgs e)
        {
            // validate() returns 0 only when every field passed and colours each bad field, so
            // nothing is saved if any check fails.
            if (validate() == 0)
            {
                try
                {
                    using (EDMSContainer entities = new ConnectionStringProvider().GetTenantContext("on"))
                    {
                         
                            // An empty bill number means no invoice exists yet; create() commits
                            // the header and writes the new Id into txtBillNo, which the later
                            // steps convert.
                            if (txtBillNo.Text == "")
                            {
                                create();
                            }
                            SaleDetail obj = new SaleDetail();
                            // lblPur holds the purchase price loaded by cmbItems_TextChanged;
                            // validate() only checks that it is not empty.
                            obj.PurPrice = Convert.ToDecimal(lblPur.Text);
                            obj.SalePrice = Convert.ToDecimal(txtSale.Text);
                            obj.Discount = 0;
                            if (txtDiscount.Text != "")
                            {
                                obj.Discount = Convert.ToDecimal(txtDiscount.Text);
                            }
                            obj.Quantity = Convert.ToInt32(txtQty.Text);
                            obj.Description = "";
                            obj.StockId = Convert.ToInt32(cmbItems.Value);
                            obj.addExpense = Convert.ToDecimal(txtAddExpen.Text);
                            obj.uvwId = UserCatch();
                            if (txtBillNo.Text != "")
                            {
                                obj.SaleInvId = Convert.ToInt32(txtBillNo.Text);
                            }
                            else
                            {
                                // Reached only if txtBillNo is still empty, which a successful
                                // create() prevents.
                                obj.SaleInvId = invId;
                            }
                            entities.SaleDetails.Add(obj);
                            Stock stock = entities.Stocks.SingleOrDefault(p => p.Id.Equals(obj.StockId));
                        // Without a matching stock row SaveChanges below is never reached, so the
                        // detail added above is not stored.
                        if(stock != null)
                     { 
                            {
                                stock.QuantitySale += obj.Quantity;
                                stock.FinalQuantity = stock.FinalQuantity - obj.Quantity;
                                // One save stores the new detail and the stock change together and
                                // assigns obj.Id, which insertStockDebit needs.
                                entities.SaveChanges();
                                // The credit is valued at purchase price, e.g. quantity 3 at 150
                                // gives 450, whatever the sale price or discount.
                                decimal amount = obj.Quantity * obj.PurPrice;
                                insertStockDebit(obj.Id, amount);
                                // Runs after the detail is saved so its Total is included in the
                                // recomputed customer debit.
                                updateDebitCredit();
                                ASPxGridView1.DataBind();
                                txtQty.Text = "";
                                txtSale.Text = "";
                                txtDiscount.Text = "";
                                cmbItems.Text = "";
                                cmbItems.Focus();
                            }
                        }
                    }
                }
                catch (Exception ex) { lblStatus.Text = ex.Message; }

            }
        }
        /// <summary>
        /// Adds the credit ledger entry for one sale line in its own context. The account comes
        /// from the AccountId column of the item selected in cmbItems, and txtBillNo must already
        /// hold the invoice Id. StockId is filled with the SaleDetail Id, not the stock Id;
        /// ASPxButton2_Click relies on that when it removes this entry along with the line.
        /// </summary>
        public void insertStockDebit(int detailId, decimal amount)
        {
            using (EDMSContainer entities = new ConnectionStringProvider().GetTenantContext("on"))
            {
                DebitCredit sdr = new DebitCredit();
                sdr.Credit = amount;
                sdr.Debit = 0;
                sdr.Type = "فروخت";
                sdr.Date = DateTime.Now;
                sdr.Description = "فروخت بل " + txtBillNo.Text;
                sdr.Status = "Status";
                sdr.AccountId = Convert.ToInt32(cmbItems.SelectedItem.GetValue("AccountId"));
                sdr.Currency = "Rs";
                sdr.SaleInvId = Convert.ToInt32(txtBillNo.Text);
                sdr.StockId = detailId;
                sdr.uvwId = UserCatch();
                sdr.EntryType = "Single";
                sdr.EditBy = "";
                sdr.Closed = "false";
                entities.DebitCredits.Add(sdr);
                entities.SaveChanges();
            }
        }
        /// <summary>
        /// Creates the invoice header and the customer's ledger entry inside one serializable
        /// transaction, so both are committed together and the number from DataAccess.NextInvoiceNo
        /// is read under that isolation. A failure before Commit leaves neither row, since
        /// disposing an uncommitted transaction rolls it back. lblDues must hold numeric text, set
        /// by cmbAccount_SelectedIndexChanged, and an account of Type "Current Stock" must exist,
        /// or the FirstOrDefault(...).Id line throws.
        /// </summary>
        public void create()
        {
            using (EDMSContainer entities = new ConnectionStringProvider().GetTenantContext("on"))
            using (var transaction = entities.Database.BeginTransaction(System.Data.IsolationLevel.Serializable))
            {
                SaleInv sales = new SaleInv();
                sales.Date = Convert.ToDateTime(ASPxDateEdit1.Value);
                sales.AccountId = Convert.ToInt32(cmbAccount.Value);
                sales.AccountId1 = entities.Accounts1.FirstOrDefault(p => p.Type == "Current Stock").Id;
                sales.InvNo = DataAccess.NextInvoiceNo(entities);
                sales.CustName = txtCustName.Text;
                sales.Note = "Note";
                sales.OtherExpanse = "0";
                sales.uvwId = UserCatch();
                sales.PrvDues = Convert.ToDecimal(lblDues.Text);
                entities.SaleInvs.Add(sales);
                // Saved before the ledger entry so sales.Id is generated and can go into the
                // entry's SaleInvId and Description.
                entities.SaveChanges();

                DebitCredit sdr = new DebitCredit();
                // Starts at zero; updateDebitCredit later finds this entry by invoice Id and
                // customer account and sets its Debit.
                sdr.Credit = 0;
                sdr.Debit = 0;
                sdr.Type = "فروخت";
                sdr.Date = DateTime.Now;
                sdr.Description = "فروخت بل " + sales.Id;
                sdr.Status = "Status";
                sdr.AccountId = Convert.ToInt32(cmbAccount.Value);
                sdr.Currency = "Rs";
                sdr.SaleInvId = sales.Id;
                sdr.uvwId = UserCatch();
                sdr.EntryType = "Single";
                sdr.EditBy = "";
                sdr.Closed = "false";
                entities.DebitCredits.Add(sdr);
                entities.SaveChanges();
                transaction.Commit();
                // txtBillNo gets the database Id, not InvNo; later steps convert this text back to
                // the Id.
                invId = sales.Id;
                txtBillNo.Text = sales.Id.ToString();
            }
        }
        /// <summary>
        /// Recomputes the customer's debit for the current invoice, e.g. detail totals 450 and 300
        /// plus charges of 50 give Debit 800. With no charge rows the Sum can throw, and the empty
        /// catch leaves charges at 0.
        /// </summary>
        public void updateDebitCredit()
        {

            int saleId = Convert.ToInt32(txtBillNo.Text);
            using (EDMSContainer entities = new ConnectionStringProvider().GetTenantContext("on"))
            {
                decimal charges = 0;
                try
                {
                    charges = entities.SaleInveCharges.Where(p => p.SaleInvId.Equals(saleId)).Sum(p => p.Amount);
                }
                catch { }
                try
                {
                    int accountId = Convert.ToInt32(cmbAccount.Value);
                    // Finds the entry made by create(); cmbAccount must still hold the same
                    // customer, otherwise no entry matches and the null reference is swallowed
                    // below.
                    DebitCredit ac = entities.DebitCredits.FirstOrDefault(p => p.SaleInvId == saleId && p.AccountId == accountId);
                    // Reset first, so when the last detail is deleted and the total Sum throws,
                    // the saved Debit is 0 rather than the old amount.
                    ac.Debit = 0;
                    decimal total = entities.SaleDetails.Where(p => p.SaleInvId.Equals(saleId)).Sum(p => p.Total);
                    ac.Debit = total + charges;
                }
                catch { }
                // Saves whatever was changed, even when one of the blocks above failed.
                entities.SaveChanges();

            }
        }
        /// <summary>
        /// Returns 0 when all inputs are usable and 1 otherwise. Every check runs, so all bad
        /// fields turn light coral in one pass and good ones go back to white. Discount may be
        /// empty; sale price and additional expense must parse as decimals and quantity as an int,
        /// matching the conversions in ASPxButton1_Click.
        /// </summary>
        public int validate()
        {
            int result = 0;
            if (cmbAccount.Text == "")
            {
                cmbAccount.BackColor = System.Drawing.Color.LightCoral;
                result = 1;
            }
            else
            {
                cmbAccount.BackColor = System.Drawing.Color.White;
            }

            // Requires a loaded purchase price as well as an item, since the line's PurPrice is
            // read from lblPur.
            if (cmbItems.Text == "" || lblPur.Text == "")
            {
                cmbItems.BackColor = System.Drawing.Color.LightCoral;
                result = 1;
            }
            else
            {
                cmbItems.BackColor = System.Drawing.Color.White;
            }

            if (!decimal.TryParse(txtSale.Text, out _))
            {
                txtSale.BackColor = System.Drawing.Color.LightCoral;
                result = 1;
            }
            else
            {
                txtSale.BackColor = System.Drawing.Color.White;
            }

            if (!int.TryParse(txtQty.Text, out _))
            {
                txtQty.BackColor = System.Drawing.Color.LightCoral;
                result = 1;
            }
            else
            {
                txtQty.BackColor = System.Drawing.Color.White;
            }

            if (txtDiscount.Text != "" && !decimal.TryParse(txtDiscount.Text, out _))
            {
                txtDiscount.BackColor = System.Drawing.Color.LightCoral;
                result = 1;
            }
            else
            {
                txtDiscount.BackColor = System.Drawing.Color.White;
            }

            if (!decimal.TryParse(txtAddExpen.Text, out _))
            {
                txtAddExpen.BackColor = System.Drawing.Color.LightCoral;
                result = 1;
            }
            else
            {
                txtAddExpen.BackColor = System.Drawing.Color.White;
            }
            return result;
        }

        /// <summary>
        /// Deletes the line whose Id is in lblGridId, set by ASPxGridView1_SelectionChanged. It
        /// returns the quantity to stock, removes the credit entry written by insertStockDebit and
        /// recomputes the customer debit. Any failure, such as an empty lblGridId or a missing
        /// detail, is swallowed.
        /// </summary>
        protected void ASPxButton2_Click(object sender, EventArgs e)
        {

            using (EDMSContainer entities = new ConnectionStringProvider().GetTenantContext("on"))
            {
                try
                {
                    int id = Convert.ToInt32(lblGridId.Text);
                    SaleDetail saleDetail = entities.SaleDetails.SingleOrDefault(p => p.Id.Equals(id));
                    Stock stock = entities.Stocks.SingleOrDefault(p => p.Id.Equals(saleDetail.StockId));
                    if (stock != null)
                    {
                        stock.FinalQuantity = stock.FinalQuantity + saleDetail.Quantity;
                        stock.QuantitySale -= saleDetail.Quantity;
                        // Matching StockId against the detail Id and AccountId against the stock's
                        // account targets the credit entry insertStockDebit wrote for this line.
                        entities.DebitCredits.RemoveRange(entities.DebitCredits.Where(p => p.SaleInvId == saleDetail.SaleInvId && p.StockId == saleDetail.Id && p.AccountId == stock.AccountId));
                        entities.SaleDetails.Remove(saleDetail);
                        entities.SaveChanges();
                        // Runs after the save so the deleted line no longer counts toward the
                        // detail total.
                        updateDebitCredit();
                    }
                    ASPxGridView1.DataBind();
                }
                catch { }
            }
        }

        /// <summary>
        /// Stores the focused row's Id for the delete button; if no value comes back, obj.ToString
        /// throws and the catch leaves lblGridId unchanged.
        /// </summary>
        protected void ASPxGridView1_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                ASPxGridView grid = (ASPxGridView)sender;
                Object obj = grid.GetRowValues(grid.FocusedRowIndex, new string[] { "Id" });
                lblGridId.Text = obj.ToString();
            }
            catch { }
        }


        /// <summary>
        /// Fills the sale price and purchase price from the chosen Stock row; if no row matches,
        /// both fields keep their old text.
        /// </summary>
        protected void cmbItems_TextChanged(object sender, EventArgs e)
        {
            using (EDMSContainer entities = new ConnectionStringProvider().GetTenantContext("on"))
            {
                int id = Convert.ToInt32(cmbItems.Value);
                Stock sk = entities.Stocks.SingleOrDefault(p => p.Id.Equals(id));
                if (sk != null)
                {
                    txtSale.Text = sk.SalePrice.ToString();
                    // lblPur feeds both validate() and the purchase value of the line's credit
                    // entry.
                    lblPur.Text = sk.PurchasePrice.ToString();
                    txtSale.Focus();
                }
            }
        }

        protected void ASPxButton3_Click(object sender, EventArgs e)
        {
          { 
            // Fallback value: the raw bill text stays when the Id does not parse or no invoice
            // matches, since the catch swallows the error.
            Session["id"] = txtBillNo.Text;
            try
            {
                // The print page looks the invoice up by its InvNo; txtBillNo holds its Id.
                int id = Convert.ToInt32(txtBillNo.Text);
                using (EDMSContainer entities = new ConnectionStringProvider().GetTenantContext("on"))
                    Session["id"] = entities.SaleInvs.SingleOrDefault(p => p.Id.Equals(id)).InvNo;
            }
            catch { }
             Response.Redirect("~/StockMgmt/XtraReportSaleInv1.aspx");
            }
        }

        /// <summary>
        /// Deletions made through the grid itself also need the customer debit recomputed.
        /// </summary>
        protected void ASPxGridView1_RowDeleted(object sender, ASPxDataDeletedEventArgs e)
        {
            updateDebitCredit();
        }

        /// <summary>
        /// Reopens an existing invoice by the Id typed into txtBillNo. A non-numeric text or an
        /// unknown Id throws, and the catch marks the field and clears it, so the next add starts a
        /// new invoice.
        /// </summary>
        protected void ASPxButton4_Click(object sender, EventArgs e)
        {
            using (EDMSContainer entities = new ConnectionStringProvider().GetTenantContext("on"))
            {
                try
                {
                    int id = Convert.ToInt32(txtBillNo.Text);
                    SaleInv sales = entities.SaleInvs.SingleOrDefault(p => p.Id.Equals(id));
                    // Sets the combo's text to the stored customer name, not its Value;
                    // updateDebitCredit matches on cmbAccount.Value.
                    cmbAccount.Text = sales.CustName;
                    ASPxGridView1.DataBind();
                    ASPxGridView2.DataBind();
                    txtBillNo.BackColor = System.Drawing.Color.White;
                }
                catch
                {
                    txtBillNo.BackColor = System.Drawing.Color.LightCoral;
                    txtBillNo.Text = "";
                }
            }
        }

        /// <summary>
        /// Adds an extra charge to the open invoice and folds it into the customer debit through
        /// updateDebitCredit; without a bill number it does nothing.
        /// </summary>
        protected void ASPxButton5_Click(object sender, EventArgs e)
        {
            if (txtBillNo.Text == "") return;
            using (EDMSContainer entities = new ConnectionStringProvider().GetTenantContext("on"))
            {
                int saleId = Convert.ToInt32(txtBillNo.Text);
                SaleInveCharges sic = new SaleInveCharges();
                sic.Title = cmbCharges.Text;
                sic.Amount = Convert.ToDecimal(txtChargesAm.Text);
                sic.SaleInvId = saleId;
                entities.SaleInveCharges.Add(sic);
                entities.SaveChanges();
                updateDebitCredit();
                ASPxGridView2.DataBind();
            }
        }

        /// <summary>
        /// Loads the chosen customer's limit and name and shows dues as total debit minus total
        /// credit over entries in Rs, e.g. 5000 debit and 3500 credit give 1500, shown in red.
        /// create() copies this label into PrvDues. If a Sum throws, as it can for an account with
        /// no entries, dues show 0.
        /// </summary>
        protected void cmbAccount_SelectedIndexChanged(object sender, EventArgs e)
        {
            using (EDMSContainer entities = new ConnectionStringProvider().GetTenantContext("on"))
            {
                int id = Convert.ToInt32(cmbAccount.Value);
                Account acc = entities.Accounts1.SingleOrDefault(p => p.Id.Equals(id));
                // The null-conditional keeps an unknown Id from throwing; the labels are then
                // emptied.
                lblLimit.Text = acc?.Limit.ToString();
                txtCustName.Text = acc?.Name;
                try
                {
                    var dues = entities.DebitCredits.Where(p => p.AccountId.Equals(id) && p.Currency.Equals("Rs")).Sum(p => p.Debit);
                    var currentRecovery = entities.DebitCredits.Where(p => p.AccountId.Equals(id) && p.Currency.Equals("Rs")).Sum(p => p.Credit);
                    var tempRes = dues - currentRecovery;
                    if (tempRes > 0)
                    {
                        lblDues.ForeColor = System.Drawing.Color.Red;
                    }
                    lblDues.Text = tempRes.ToString();
                }
                catch { lblDues.Text = "0"; }
                cmbItems.Focus();
            }
        }
        /// <summary>
        /// Returns the current user's uvw Id. Page.Cache is shared by all requests in the
        /// application, so a value under "userId" would serve every user. When the key is absent
        /// and the user is signed in, the Id is looked up by user name and lblProject gets the
        /// project Id; the Id is not written back to the cache. With no cached value and no
        /// signed-in user it returns 0, since Convert.ToInt32(null) is 0.
        /// </summary>
        int UserCatch()
        {
            object cachedUserId = Cache["userId"];
            if (cachedUserId == null)
            {
                if (HttpContext.Current.User.Identity.IsAuthenticated)
                {
                    using (EDMSContainer entities = new ConnectionStringProvider().GetTenantContext("on"))
                    {
                     string userName = HttpContext.Current.User.Identity.Name;
                    // With no matching row u is null and the next line throws.
                    uvw u = entities.uvws.SingleOrDefault(p => p.unm.Equals(userName));
                    lblProject.Text = u.ProjectId.ToString();
                    cachedUserId = u.Id;

                    }
                }
            }

            return Convert.ToInt32(cachedUserId);
        }



        /// <summary>
        /// Reads this form's UI settings from the application cache, reloading them from
        /// UI_Settings at most every ten minutes (absolute expiry, no sliding). It then applies
        /// each setting to the control whose ID matches; settings naming a control not on the page
        /// are skipped.
        /// </summary>
        private void ApplyUICustomizations()
        {
            List<UI_Setting> settings = Cache["UICustomSettings"] as List<UI_Setting>;
            if (settings == null)
            {
                using (EDMSContainer entities = new ConnectionStringProvider().GetTenantContext("on"))
                {

                    settings = entities.UI_Settings
                                        .Where(u => u.FormName == "frmSale")
                                        .ToList();

                    Cache.Insert("UICustomSettings", settings, null,
                                  DateTime.Now.AddMinutes(10), TimeSpan.Zero);
                }
            }

            foreach (var setting in settings)
            {
                var control = FindControlRecursive(this.Page, setting.ControlId);
                if (control != null)
                {
                    ApplyProperty(control, setting.PropertyName, setting.PropertyValue);
                }
            }
        }

        /// <summary>
        /// Sets a public property by name from its text using the property type's TypeConverter
        /// with invariant culture, e.g. "Width" with "200px" becomes a Unit. Unknown or read-only
        /// properties are ignored; a value the converter rejects throws.
        /// </summary>
        private void ApplyProperty(Control control, string propertyName, string propertyValue)
        {
            if (control == null) return;

            Type controlType = control.GetType();
            PropertyInfo prop = controlType.GetProperty(propertyName);

            if (prop != null && prop.CanWrite)
            {
                object valueToSet = System.ComponentModel.TypeDescriptor.GetConverter(prop.PropertyType).ConvertFromInvariantString(propertyValue);
                prop.SetValue(control, valueToSet, null);
            }
        }

        /// <summary>
        /// Searches depth-first, parent before children, and returns the first control whose ID
        /// equals id, or null when none does.
        /// </summary>
        public static Control FindControlRecursive(Control root, string id)
        {
            if (root.ID == id) return root;

            foreach (Control c in root.Controls)
            {
                Control found = FindControlRecursive(c, id);
                if (found != null) return found;
            }

            return null;
        }
    }
}
