/*
 * Records purchase invoices line by line and keeps stock and ledger in step. When a line is added
 * with no bill number, create first inserts an invoice and two zero-amount ledger entries sharing
 * one voucher number. Each added line becomes a ProductDetail and updates the matching Stock row's
 * quantity and weighted average purchase price, then updateDebitCredit rewrites both ledger
 * amounts from the invoice total. Deleting a line reverses its stock effect. The bill number box,
 * the account combos and lblGridId carry state between postbacks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web;

namespace Online
{
    public partial class frmProductsDetail : System.Web.UI.Page
    {
        /// <summary>
        /// Set from the signed-in user in each Page_Load and written to every new detail and ledger
        /// row; stays 0 when nobody is signed in.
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
                    lblProjects.Text = userRecord.ProjectId.ToString();
                    userId = userRecord.Id;
                }
            }

            if (!IsPostBack)
            {
                DateTime utcTime = DateTime.UtcNow;
                TimeZoneInfo pakistanZone = TimeZoneInfo.FindSystemTimeZoneById("Pakistan Standard Time");
                ASPxDateEdit1.Value = TimeZoneInfo.ConvertTime(utcTime, pakistanZone);

                string itemid = Request.QueryString["Id"];
                // With Id=1 the bill number cannot be typed and the invoice loader button is
                // hidden, so the bill number comes only from create.
                if (itemid=="1")
                {
                     txtBillNo.Enabled = false;
                     ASPxButton3.Visible = false;
                }
                
              
                cmbItems.Focus();
            }
            
        }
        protected void Page_Init(Object sender, EventArgs e)
        {
            SqlDataSource1.ConnectionString = ConnectionStringProvider.GetConnectionString();
            SqlDataSource2.ConnectionString = ConnectionStringProvider.GetConnectionString();
            SqlDataSource3.ConnectionString = ConnectionStringProvider.GetConnectionString();
            SqlDataSource4.ConnectionString = ConnectionStringProvider.GetConnectionString();
        }

        protected void ASPxButton1_Click(object sender, EventArgs e)
        {
            if (validate() == 0)
            {
                using (var db = new ConnectionStringProvider().GetTenantContext("on"))
                {

                    // An empty bill number means no invoice yet. create inserts one and writes its
                    // Id into txtBillNo, which is why it must run before PurchaseInvId is read
                    // from that box.
                    if (txtBillNo.Text == "")
                    {
                        create();
                    }

                    ProductDetail obj = new ProductDetail();

                    obj.PurchasePrice = Convert.ToDecimal(txtPurchase.Text);
                    obj.SellPrice = Convert.ToDecimal(txtSale.Text);
                    obj.Sell2 =0;
                    obj.Quantity = Convert.ToInt32(txtQty.Text);
                    obj.ProductId = Convert.ToInt32(cmbItems.Value);
                    obj.uvwId = userId;
                    obj.PurchaseInvId = Convert.ToInt32(txtBillNo.Text);
                    db.ProductDetails.Add(obj);


                    int proId = Convert.ToInt32(cmbProjectId.Value);
                    // Stock is keyed by product and by the project account chosen in cmbProjectId;
                    // SingleOrDefault expects at most one such row.
                    var stockSel = db.Stocks.SingleOrDefault(p => p.ProductId.Equals(obj.ProductId) && p.AccountId.Equals(proId));
                    if (stockSel!=null)
                    {
                        // The purchase price becomes a weighted average. For example, 10 units at
                        // 50 (500) plus 5 new at 80 (400) give 900 over 15 units, so 60.00,
                        // rounded to two places with midpoints away from zero.
                        decimal prvValue = stockSel.FinalQuantity * stockSel.PurchasePrice;
              
                        decimal valueNew = obj.Quantity * obj.PurchasePrice;

                        stockSel.QuantityPurchase = stockSel.QuantityPurchase + obj.Quantity;
                        stockSel.FinalQuantity = stockSel.FinalQuantity + obj.Quantity;

                        decimal Totalvalue = prvValue + valueNew;

                        decimal AggPurPrice = 0;
                        // If the resulting quantity is not positive, the price is set to 0 instead
                        // of dividing by zero or by a negative count.
                        if (stockSel.FinalQuantity>0)
                        {
                            AggPurPrice = Decimal.Round(Totalvalue / stockSel.FinalQuantity, 2, MidpointRounding.AwayFromZero);
                        }
                        
                        // The old price is kept in PrvPur, and the sale price is replaced by this
                        // line's price.
                        stockSel.PrvPur = stockSel.PurchasePrice;
                        stockSel.PurchasePrice = AggPurPrice;
                        stockSel.SalePrice = obj.SellPrice;


                    }
                    else
                    {
                        // With no stock row for this product and project, a new one starts from
                        // this line alone, with no sales yet.
                        Stock stock1 = new Stock();
                        stock1.ProductId = obj.ProductId;
                        stock1.ProjectId = 1;
                        stock1.PrvPur = obj.PurchasePrice;
                        stock1.PurchasePrice = obj.PurchasePrice;
                        stock1.PrvSale = obj.SellPrice;
                        stock1.SalePrice = obj.SellPrice;
                        stock1.QuantityPurchase = obj.Quantity;
                        stock1.QuantitySale = 0;
                        stock1.FinalQuantity = obj.Quantity;
                        stock1.Unit = cmbUnit.Text;
                        stock1.Expanse = 0;
                        stock1.AccountId = Convert.ToInt32(cmbProjectId.Value);
                        stock1.Sell2 = obj.Sell2;
                        db.Stocks.Add(stock1);
                    }

                    // One SaveChanges stores the detail and the stock change together.
                    // updateDebitCredit runs afterwards because it sums the saved detail rows
                    // through its own context.
                    db.SaveChanges();

                    updateDebitCredit();
                    ASPxGridView1.DataBind();
                    txtQty.Text = "";
                    txtSale.Text = "";
                    txtPurchase.Text = "";
                    cmbItems.Text = "";
                    cmbItems.Focus();
                }
            }

        }
        /// <summary>
        /// Inserts the invoice and its two ledger entries inside one serializable transaction on
        /// its own context, so they commit together; the caller adds the user's detail line
        /// afterwards.
        /// </summary>
        public void create()
        {
            using (var db = new ConnectionStringProvider().GetTenantContext("on"))
            using (var tran = db.Database.BeginTransaction(System.Data.IsolationLevel.Serializable))
            {
                PurchaseInv purchaseInv = new PurchaseInv();
                purchaseInv.Date = Convert.ToDateTime(ASPxDateEdit1.Value);
                purchaseInv.Currency = "PKR";
                purchaseInv.Rate = 1;
                
                purchaseInv.AccountId = Convert.ToInt32(cmbAccount.Value);
                purchaseInv.AccountId1= Convert.ToInt32(cmbProjectId.Value);
            
                db.PurchaseInvs.Add(purchaseInv);
                // Saved first so the generated Id exists for the bill number box and for PurId on
                // both ledger entries.
                db.SaveChanges();
                txtBillNo.Text = purchaseInv.Id.ToString();

                // The supplier entry, on the cmbAccount account; updateDebitCredit sets its Credit
                // later.
                DebitCredit dr = new DebitCredit();

                dr.Credit = 0;
                dr.Debit = 0;

                dr.Type = "خرید";

                dr.Date = DateTime.Now;
                dr.Description = "خرید بل " + purchaseInv.Id;
                dr.Status = "Status";


                dr.AccountId = Convert.ToInt32(cmbAccount.Value);
                dr.Currency = "Rs";
           
                dr.PurId = purchaseInv.Id;
                dr.uvwId = userId;

                dr.EntryType = "Double";


                int voucherNo = DataAccess.NextVoucherNo(db);

                dr.VoucherNo = voucherNo;

                dr.EditBy = "";
                dr.Closed = "false";

                db.DebitCredits.Add(dr);
                db.SaveChanges();



                // The matching entry on the project account from cmbProjectId, whose Debit
                // updateDebitCredit fills; unlike the first entry, its Status holds the quantity
                // text.
                DebitCredit dr1 = new DebitCredit();

                dr1.Credit = 0;
                dr1.Debit = 0;

                dr1.Type = "خرید";

                dr1.Date = DateTime.Now;
                dr1.Description = "خرید بل " + purchaseInv.Id;
                dr1.Status = txtQty.Text;

                dr1.VoucherNo = voucherNo;
                dr1.EntryType = "Double";

                dr1.EditBy = "";
                dr1.Closed = "false";

                dr1.AccountId = Convert.ToInt32(cmbProjectId.Value);
                dr1.Currency = "Rs";

                dr1.PurId = purchaseInv.Id;
                dr1.uvwId = userId;

                db.DebitCredits.Add(dr1);
                db.SaveChanges();
                // Nothing from create is stored unless Commit is reached; if it is not, disposing
                // the transaction rolls it back.
                tran.Commit();
            }
        }
        /// <summary>
        /// Runs every check before returning, so all bad fields are colored at once. Purchase and
        /// sale prices must parse as decimals, quantity must parse as an integer, and the project,
        /// item and supplier combos must have text. Returns 1 if any check fails, else 0.
        /// </summary>
        public int validate()
        {
            int error = 0;
            if (!decimal.TryParse(txtPurchase.Text, out _))
            {
                txtPurchase.BackColor = System.Drawing.Color.LightCoral;
                error = 1;
            }
            else
            {
                txtPurchase.BackColor = System.Drawing.Color.White;
               
            } if (cmbProjectId.Text == "")
            {
                cmbProjectId.BackColor = System.Drawing.Color.LightCoral;
                error = 1;
            }
            else
            {
                cmbProjectId.BackColor = System.Drawing.Color.White;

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
         
             if (cmbAccount.Text == "")
            {
                cmbAccount.BackColor = System.Drawing.Color.LightCoral;
                error = 1;
            }
            else
            {
                cmbAccount.BackColor = System.Drawing.Color.White;

            }
            return error;

        }

        /// <summary>
        /// Deletes the detail row whose Id is in lblGridId and undoes its stock effect for the
        /// chosen project. Any exception, such as no row being selected, is swallowed and nothing
        /// is saved.
        /// </summary>
        protected void ASPxButton2_Click(object sender, EventArgs e)
        {
            using (var db = new ConnectionStringProvider().GetTenantContext("on"))
            {
                try
                {
                    int id = Convert.ToInt32(lblGridId.Text);

                    int stockId = Convert.ToInt32(cmbProjectId.Value);

                    ProductDetail obj = db.ProductDetails.SingleOrDefault(p => p.Id.Equals(id));

                    var stockSel = db.Stocks.SingleOrDefault(p => p.ProductId == obj.ProductId && p.AccountId == stockId);

                    
                    if (stockSel!=null)
                    {
                        // Reverses the weighted average. For example, 15 units at 60 (900) minus a
                        // line of 5 at 80 (400) leaves 500 over 10 units, so 50.00; a resulting
                        // quantity of 0 or less gives a price of 0.
                        decimal prvValue = stockSel.FinalQuantity * stockSel.PurchasePrice;
                        
                        decimal valueNew = obj.Quantity * obj.PurchasePrice;
                        decimal Totalvalue = prvValue - valueNew;

                        decimal FinalQuantity = stockSel.FinalQuantity - obj.Quantity;

                        decimal AggPurPrice = 0;

                        if (FinalQuantity > 0)
                        {
                            AggPurPrice = Totalvalue / FinalQuantity;

                        }
                        stockSel.PurchasePrice = Decimal.Round(AggPurPrice, 2, MidpointRounding.AwayFromZero);
                        stockSel.SalePrice = stockSel.PrvSale;
                        stockSel.FinalQuantity = Convert.ToInt32(FinalQuantity);
                        stockSel.QuantityPurchase = stockSel.QuantityPurchase - obj.Quantity;


                        // Only when the remaining quantity is not negative is anything saved;
                        // otherwise the edits above are never saved and are dropped with the
                        // context.
                        if (FinalQuantity>-1)
                        {
                            // A line that came from a transfer sets that transfer's status to the
                            // text below before the line is removed.
                            if (obj.TransfId!=null)
                            {
                            transfor tr = db.transfors.First(p => p.Id== obj.TransfId);

                            tr.status = "ٹرانسفر";
                            
                            }

                     
                        db.ProductDetails.Remove(obj);
                        db.SaveChanges();
                        updateDebitCredit();
                        ASPxGridView1.DataBind();
                        }
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Sets the supplier entry's Credit and the project entry's Debit to the sum of Total over
        /// all detail rows of the current bill number. Convert.ToInt32 rounds to the nearest whole
        /// number with halves going to even, so 1234.50 becomes 1234.
        /// </summary>
        public void updateDebitCredit()
        {
            int purid = Convert.ToInt32(txtBillNo.Text);

             using (var db = new ConnectionStringProvider().GetTenantContext("on"))
            {
            int supplierid = Convert.ToInt32(cmbAccount.Value);
            int stockId = Convert.ToInt32(cmbProjectId.Value);

            decimal total = 0;
            try
            {
                total = db.ProductDetails.Where(p => p.PurchaseInvId.Equals(purid)).Sum(p => p.Total);
            }
            catch { }

            // Each entry is updated in its own try block, so a missing entry (null from
            // FirstOrDefault) skips only that one and the other is still saved.
            try
            {
                DebitCredit supplierEntry = db.DebitCredits.FirstOrDefault(p => p.PurId == purid && p.AccountId == supplierid && p.EntryType == "Double");
                supplierEntry.Credit = Convert.ToInt32(total);
  
            }
            catch { }
            try
            {
                DebitCredit stockEntry = db.DebitCredits.FirstOrDefault(p => p.PurId == purid && p.AccountId == stockId && p.EntryType == "Double");
                stockEntry.Debit = Convert.ToInt32(total);
            }
            catch 
            {

            }
            db.SaveChanges();

        }

        }

        /// <summary>
        /// Copies the focused row's Id into lblGridId, which ASPxButton2_Click reads to choose the
        /// line to delete; errors leave the label unchanged.
        /// </summary>
        protected void ASPxGridView1_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                ASPxGridView gv = (ASPxGridView)sender;
                object obj = gv.GetRowValues(gv.FocusedRowIndex, new string[] { "Id" });
                lblGridId.Text = obj.ToString();
            }
            catch 
            { 

            }

        }

        /// <summary>
        /// Loads an existing invoice by the typed bill number and sets both account combos from it,
        /// so later lines post to that invoice's supplier and project; an unknown number changes
        /// nothing.
        /// </summary>
        protected void ASPxButton3_Click(object sender, EventArgs e)
        {
            using (var db = new ConnectionStringProvider().GetTenantContext("on"))
            {
                try
                {
                    int id = Convert.ToInt32(txtBillNo.Text);

                    PurchaseInv obj = db.PurchaseInvs.FirstOrDefault(p => p.Id.Equals(id));
                    if (obj != null)
                    {
                        cmbAccount.Value = obj.AccountId;
                        cmbAccount.Text = obj.Account.Name;
                        cmbProjectId.Value = obj.AccountId1;
                        cmbProjectId.Text = obj.Account1.Name;
                    }
                }
                catch
                {

                }
            }

        }
    }
}
