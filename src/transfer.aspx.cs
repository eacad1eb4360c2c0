/*
 * Stock transfer page. The user picks a source transfor row in a grid, enters a quantity and a
 * destination, and saves; the source row's traQty grows, and the move is recorded as a transfor
 * entry with the entered quantity. The id query value switches the mode: 1 records a plain
 * transfer, and any other value records an arrival, which also adds a ProductDetail, a purchase
 * invoice when one is needed, and a weighted-average Stock update. A ticked checkBoxStock adds an
 * ExpanseDetail and a matching DebitCredit. Labels carry state between steps, and each save method
 * opens its own tenant context.
 */
using DevExpress.Web;
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Online
{
    public partial class frmTransfor : System.Web.UI.Page
    {

        /// <summary>
        /// Set in Page_Load from the signed-in user's uvw row, and written into every
        /// ExpanseDetail, DebitCredit and ProductDetail. Page_Load runs before click handlers on
        /// each postback, so they see the value; it stays 0 for anonymous requests.
        /// </summary>
        int userId;
        int invId;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (System.Web.HttpContext.Current.User.Identity.IsAuthenticated)
            {
                using (EDMSContainer edcontext = new ConnectionStringProvider().GetTenantContext("on"))
                {                    
                    string userName = System.Web.HttpContext.Current.User.Identity.Name;
                    // SingleOrDefault throws if more than one uvw row has this unm.
                    uvw user = edcontext.uvws.SingleOrDefault(p => p.unm.Equals(userName));
                    userId = user.Id;
                 // lblProjects carries the user's project to stockEntry, which uses it as
                 // ProjectId for a new Stock row.
                 lblProjects.Text = user.ProjectId.ToString();

                }
            }
           
            // id=2 restyles the destination combo, the save button and the quantity box with the
            // Youthful theme and Urdu captions.
            string id = Request.QueryString["id"];
            if (id == "2") {
                ASPxComboBox1.Theme = "Youthful";
                ASPxComboBox1.Caption = "پہنچ اسٹاک";

                ASPxButton1.Theme = "Youthful";
                ASPxButton1.Text = "محفوظ کریں";
                
                txtQty.Theme = "Youthful";
                txtQty.Caption = "پہنچ تعداد";
                
            }

            

        }
        /// <summary>
        /// Init runs before Load and before any data source selects, so each data source set below
        /// has its connection string before binding.
        /// </summary>
        protected void Page_Init(object sender, EventArgs e)
        {
            string id = Request.QueryString["id"];
            if (id == "2") {

                lblStock.Text = "Current Stock";
            
            }
            SqlDataSource8.ConnectionString = ConnectionStringProvider.GetConnectionString();
            SqlDataSource2.ConnectionString = ConnectionStringProvider.GetConnectionString();            
            SqlDataSource3.ConnectionString = ConnectionStringProvider.GetConnectionString();           
            SqlDataSource7.ConnectionString = ConnectionStringProvider.GetConnectionString();            
            SqlDataSource6.ConnectionString = ConnectionStringProvider.GetConnectionString();
            SqlDataSource5.ConnectionString = ConnectionStringProvider.GetConnectionString();
        }
        /// <summary>
        /// Nothing is saved when validate fails or when the entered amount would push traQty past
        /// Qty, and neither case shows a message here.
        /// </summary>
        protected void ASPxButton1_Click(object sender, EventArgs e)
        {


            if (validate() == 0)
            {
                using (EDMSContainer edcontext = new ConnectionStringProvider().GetTenantContext("on"))
                {
                

                    // lblGridId holds the Id stored by ASPxGridView1_SelectionChanged; validate
                    // has already rejected an empty label.
                    int gridId = Convert.ToInt32(lblGridId.Text);
                  
                    
                    transfor transfor = edcontext.transfors.
                         SingleOrDefault(p => p.Id.Equals(gridId));

                    if (transfor.Qty >= transfor.traQty)
                    {
                        // Example: with Qty 10 and traQty 4, entering 5 gives qty 9 and is
                        // accepted, while entering 7 gives 11 and nothing happens.
                        int qty = transfor.traQty + Convert.ToInt32(txtQty.Text);
                        if (transfor.Qty >= qty)
                        {
                            transfor.traQty = qty;
                            edcontext.SaveChanges();

                            transfor newtransfor = transfor;
                            newtransfor.date = DateTime.Now;
                            newtransfor.traQty = 0;
                            newtransfor.Qty = Convert.ToInt32(txtQty.Text);
                            newtransfor.transforId = transfor.Id;


                            string id = Request.QueryString["id"];

                            try
                            {
                                // Adds the Total of every ExpanseDetail linked to the source Id to
                                // the existing expanse: totals 150 and 200 with expanse 50 give
                                // 400. With no linked rows, Entity Framework's Sum into a
                                // non-nullable decimal throws, and the catch leaves expanse
                                // unchanged.
                                decimal sum = edcontext.ExpanseDetails.  
                                    Where(p => p.transforId.Equals(transfor.Id)).Sum(p => p.Total);
                                newtransfor.expanse = sum + transfor.expanse;                              
                            }
                            catch { }
                            // AccountId1 takes the destination chosen in ASPxComboBox1; create
                            // reads the same combo for its invoice.
                            newtransfor.AccountId1 = Convert.ToInt32(ASPxComboBox1.Value);

                            // Only id=1 takes this plain transfer branch; any other value, a
                            // missing id included, runs the else branch, which also updates stock.
                            if (id == "1")
                            {
                                newtransfor.status = "ٹرانسفر";
                                edcontext.transfors.Add(newtransfor);                               
                                // SaveChanges fills in newtransfor.Id, which expanseEntry stores
                                // on its rows.
                                edcontext.SaveChanges();

                                if (checkBoxStock.Checked) {
                                    expanseEntry(newtransfor.Id);
                                }
                                
                            }

                            else { 
                                newtransfor.status = "پہنچ";
                                edcontext.transfors.Add(newtransfor);                                
                                edcontext.SaveChanges();

                                if (checkBoxStock.Checked)
                                {
                                    expanseEntry(newtransfor.Id);
                                }

                                // stockEntry runs after the save and after any expense rows exist,
                                // because it reads newtransfor's Id and sums the expenses linked
                                // to it.
                                stockEntry(newtransfor);     
                            }


                            // Rebinds both grids so they show the changed rows and clears the
                            // inputs; lblGridId and lblInvId keep their values for the next entry.
                            ASPxGridView2.DataBind();
                            ASPxGridView3.DataBind();
                            txtQty.Text = "";
                            txtSalePr.Text = "";
                            txtQty0.Text = "";
                            txtCurRate.Text = "";
                            txtPurDetail.Text = "";
                        }

                    }

                 
                }
            }
        }

        /// <summary>
        /// Writes one ExpanseDetail for the given transfor Id, then a credit-only DebitCredit
        /// booked to the same expense account, in its own context. validate runs again here, so its
        /// field colouring repeats.
        /// </summary>
        public void expanseEntry(int transfId) {

            if (validate() == 0)
            {
                using (EDMSContainer edcontext = new ConnectionStringProvider().GetTenantContext("on"))
                {
                    ExpanseDetail expDetail = new ExpanseDetail();
                    // Expanse is an integer amount from txtQty0 and Rate a decimal from
                    // txtCurRate; Convert throws on text that is not a number.
                    expDetail.Expanse = Convert.ToInt32(txtQty0.Text);
                    expDetail.currency = cmbUnit.Text;
                    expDetail.Rate = Convert.ToDecimal(txtCurRate.Text);
                    expDetail.Date = DateTime.Now;

                    // Session "Desc1" is set when a grid row is selected; it is empty when the
                    // product has no description or the session has expired.
                    string description = Convert.ToString(Session["Desc1"]);
                    // Char concatenation gives the Desc1 text, a dash, then the detail text.
                    expDetail.Detail = description + '-' + txtPurDetail.Text;

                    expDetail.AccountId = Convert.ToInt32(cmbExpanse.Value);
                    expDetail.uvwId = userId;
                    expDetail.transforId = transfId;
                    edcontext.ExpanseDetails.Add(expDetail);
                    // This save assigns expDetail.Id, which DebCred.expId references below.
                    edcontext.SaveChanges();
                    // The transfor row is reloaded to read its Qty for the credit amount.
                    transfor transfor = edcontext.transfors.
                           SingleOrDefault(p => p.Id.Equals(expDetail.transforId));


                    DebitCredit DebCred = new DebitCredit();
                    // Credit is Expanse × Rate × Qty, and Convert.ToInt32 rounds to the nearest
                    // integer with ties to even: 20 × 1.5 × 4 gives 120, and 120.5 would also give
                    // 120.
                    DebCred.Credit = Convert.ToInt32((expDetail.Expanse * expDetail.Rate) * transfor.Qty);
                    DebCred.Debit = 0;
                    DebCred.Type = "خرچ";
                    DebCred.Date = DateTime.Now;
                    DebCred.Description = description + '-' + txtPurDetail.Text;
                    DebCred.Status = "Open";
                    DebCred.EntryType = "Single";
                    DebCred.EditBy = "";
                    DebCred.Closed = "false";
                    DebCred.AccountId = Convert.ToInt32(cmbExpanse.Value);
                    DebCred.Currency = cmbUnit.Text;
                    DebCred.expId = expDetail.Id;
                    DebCred.uvwId = userId;
                    edcontext.DebitCredits.Add(DebCred);
                    edcontext.SaveChanges();


                
     
    
                 
                }
            }
        }
        
        /// <summary>
        /// Adds the moved quantity to stock at the destination: it makes sure a purchase invoice
        /// exists, adds a ProductDetail costed from the transfer, and merges that into the Stock
        /// row for this product and account, or creates one. All of this is saved by one
        /// SaveChanges at the end.
        /// </summary>
        public void stockEntry(transfor transf) {

            using (EDMSContainer edcontext = new ConnectionStringProvider().GetTenantContext("on"))
            {
                
                // create runs only while lblInvId is empty; after that the label holds the invoice
                // Id, and later calls reuse it for as long as the label keeps its value.
                if (lblInvId.Text == "")
                {
                    create(transf.AccountId);
                }                                
                // Unit cost is rate × Price: rate 2 and Price 50 give 100.
                decimal cPrice = transf.rate * transf.Price;
                decimal expAmt = 0;

                // Sums the expense rows linked to this transfer, including any that expanseEntry
                // just wrote; with none, the Sum throws and expAmt stays 0.
                try
                { expAmt = edcontext.ExpanseDetails.Where(p => p.transforId.Equals(transf.Id)).Sum(p => p.Total);                }
                catch { }
                

                ProductDetail proDetail = new ProductDetail();

                // Example: expanse 30, expAmt 20 and cPrice 100 give a PurchasePrice of 150.
                proDetail.PurchasePrice = transf.expanse + expAmt + cPrice;


                 // A blank sale price is stored as 0; non-numeric text makes ToDecimal throw.
                 if (txtSalePr.Text != "")
                 {
                     proDetail.SellPrice = Convert.ToDecimal(txtSalePr.Text);
                 }
                 else
                 {
                     proDetail.SellPrice = 0;
                 }
                 
                 proDetail.Sell2 = 0;
                 proDetail.Quantity = Convert.ToInt32(txtQty.Text);
                 proDetail.ProductId = Convert.ToInt32(lblProductId.Text);
                 proDetail.uvwId = userId;
                 proDetail.TransfId = transf.Id;
                 // Joins the source combo's text, a space and the transfer's own BuyDetail.
                 proDetail.BuyDetail = ASPxComboBox2.Text +" "+ transf.BuyDetail;
                 // lblInvId is set by now, either from an earlier call or from create above.
                 proDetail.PurchaseInvId = Convert.ToInt32(lblInvId.Text);
                edcontext.ProductDetails.Add(proDetail);

                // ASPxComboBox1 gives the destination account; SingleOrDefault throws if more than
                // one Stock row shares this product and account.
                int locationId = Convert.ToInt32(ASPxComboBox1.Value);
                Stock stock = edcontext.Stocks.
SingleOrDefault(p => p.ProductId.Equals(proDetail.ProductId) && p.AccountId.Equals(locationId));

                if (stock != null)
                {
                    // existValue must be read before FinalQuantity grows. Weighted average: 10 in
                    // stock at 100 plus 5 at 130 gives (1000 + 650) / 15 = 110.00, rounded to two
                    // places with midpoints away from zero.
                    decimal existValue = stock.FinalQuantity * stock.PurchasePrice;
                    decimal newValue = proDetail.Quantity * proDetail.PurchasePrice;

                    stock.QuantityPurchase = stock.QuantityPurchase + proDetail.Quantity;
                    stock.FinalQuantity = stock.FinalQuantity + proDetail.Quantity;
                    decimal newPrice = decimal.Round((existValue + newValue) / stock.FinalQuantity, 2, MidpointRounding.AwayFromZero);
                    // PrvPur keeps the cost from before this addition.
                    stock.PrvPur = stock.PurchasePrice;
                    stock.PurchasePrice =  newPrice;
                    // SalePrice is replaced even when the form left the sale price blank, which
                    // sets it to 0.
                    stock.SalePrice = proDetail.SellPrice;

                }
                else
                {

                    // This is the first stock for this product at this destination: previous and
                    // current prices start equal, sold quantity starts at 0, and ProjectId comes
                    // from lblProjects.
                    Stock productStock = new Stock();
                    productStock.ProductId = proDetail.ProductId;
                    productStock.ProjectId = Convert.ToInt32(lblProjects.Text);
                    productStock.PrvPur = proDetail.PurchasePrice;
                    productStock.PurchasePrice = proDetail.PurchasePrice;
                    productStock.PrvSale = proDetail.SellPrice;
                    productStock.SalePrice = proDetail.SellPrice;
                    productStock.QuantityPurchase = proDetail.Quantity;
                    productStock.QuantitySale = 0;
                    productStock.FinalQuantity = proDetail.Quantity;
                    productStock.Unit = "عدد";
                    productStock.Expanse = 0;
                    productStock.Sell2 = proDetail.Sell2;
                    productStock.AccountId  = Convert.ToInt32(ASPxComboBox1.Value);

                    edcontext.Stocks.Add(productStock);
                
                }


                 // A failed stock update shows as an error; the move itself is already saved.
                 edcontext.SaveChanges();
            }

        }

        /// <summary>
        /// Creates a purchase invoice from the given account to the destination combo, in currency
        /// PKR at rate 1, and leaves its Id in lblInvId for stockEntry.
        /// </summary>
        public void create(int accountId)
        {
            using (EDMSContainer edcontext = new ConnectionStringProvider().GetTenantContext("on"))
            {
                PurchaseInv purInv = new PurchaseInv();
                purInv.Date = DateTime.Now;
                purInv.Currency = "PKR";
                purInv.Rate = 1;
                purInv.AccountId = accountId;
                purInv.AccountId1 = Convert.ToInt32(ASPxComboBox1.Value);

                edcontext.PurchaseInvs.Add(purInv);
                edcontext.SaveChanges();
                lblInvId.Text = purInv.Id.ToString();


            }
        }
        /// <summary>
        /// Reads the focused row, stores its Desc1 in Session for expanseEntry, and puts its Id and
        /// ProductId in the labels that the save handler and stockEntry read.
        /// </summary>
        protected void ASPxGridView1_SelectionChanged(object sender, EventArgs e)
        {

            try
            {
                ASPxGridView grid = (ASPxGridView)sender;
                object key = grid.GetRowValues(grid.FocusedRowIndex, "Id");
                object pId = grid.GetRowValues(grid.FocusedRowIndex, "ProductId");

                // Session is written before the labels, so if a ToString below throws on a null
                // value, the catch leaves Session updated and the labels unchanged.
                Session["Desc1"] = grid.GetRowValues(grid.FocusedRowIndex, "Desc1");
                lblGridId.Text = key.ToString();
                lblProductId.Text = pId.ToString();
            }
            catch { }
        }
        /// <summary>
        /// ASPxPanel2 is enabled only while the box is ticked, the same condition under which
        /// validate requires the expense fields.
        /// </summary>
        protected void checkBoxStock_CheckedChanged(object sender, EventArgs e)
        {

            if (checkBoxStock.Checked)
            {
                ASPxPanel2.Enabled = true;
            }
            else { ASPxPanel2.Enabled = false; }
        }
        /// <summary>
        /// Returns 1 if any check fails and 0 otherwise. Failing inputs turn light coral and
        /// passing ones turn white, so every call also refreshes the colours; only emptiness is
        /// tested, not number format.
        /// </summary>
        public int validate()
        {
            int error = 0;

            if (txtQty.Text == "")
            {
                txtQty.BackColor = System.Drawing.Color.LightCoral;
                error = 1;
            }
            else { txtQty.BackColor = System.Drawing.Color.White; }

            // An empty lblGridId fails the check without colouring anything.
            if (lblGridId.Text == "")
            {
                error = 1;
            }

            // Expense fields are required only when checkBoxStock is ticked, the same condition
            // under which the save handler calls expanseEntry.
            if (checkBoxStock.Checked)
            {
                if (txtQty0.Text == "")
                {
                    txtQty0.BackColor = System.Drawing.Color.LightCoral;
                    error = 1;
                }
                else { txtQty0.BackColor = System.Drawing.Color.White; }

                if (cmbUnit.Text == "")
                {
                    cmbUnit.BackColor = System.Drawing.Color.LightCoral;
                    error = 1;
                }
                else { cmbUnit.BackColor = System.Drawing.Color.White; }

                if (txtCurRate.Text == "")
                {
                    txtCurRate.BackColor = System.Drawing.Color.LightCoral;
                    error = 1;
                }
                else { txtCurRate.BackColor = System.Drawing.Color.White; }
            }

            // Source and destination must differ by displayed text; two empty combos also count as
            // equal here and are caught again below.
            if (ASPxComboBox2.Text == ASPxComboBox1.Text)
            {
                ASPxComboBox1.BackColor = System.Drawing.Color.LightCoral;
                error = 1;
            }
            else
            {
                ASPxComboBox2.BackColor = System.Drawing.Color.White;
                ASPxComboBox1.BackColor = System.Drawing.Color.White;
            }

            if (ASPxComboBox2.Text == "") 
            {
                ASPxComboBox2.BackColor = System.Drawing.Color.LightCoral;
                error = 1;

            }
            else
            {
                ASPxComboBox2.BackColor = System.Drawing.Color.White;
            }

            // The else-if keeps the coral from the equality check: with equal non-empty texts,
            // ASPxComboBox1 stays coral while ASPxComboBox2 has already been reset to white above.
            if (ASPxComboBox1.Text == "")
            {
                ASPxComboBox1.BackColor = System.Drawing.Color.LightCoral;
                error = 1;
            }
            else if (ASPxComboBox2.Text != ASPxComboBox1.Text)
            {
                ASPxComboBox1.BackColor = System.Drawing.Color.White;
            }



            return error;
        }
        /// <summary>
        /// Always returns 0.
        /// </summary>
        public int validate2()
        {
            int error = 0;


            return error;
        }

        /// <summary>
        /// Runs before a detail grid loads its rows, and copies the master row's key and its
        /// ProjectId and AccountId values into Session under Id, ProjectId and accountId.
        /// </summary>
        protected void ASPxGridView1_BeforePerformDataSelect(object sender, EventArgs e)
        {
            Session["Id"] = (sender as ASPxGridView).GetMasterRowKeyValue();
            Session["ProjectId"] = (sender as ASPxGridView).GetMasterRowFieldValues("ProjectId");
            Session["accountId"] = (sender as ASPxGridView).GetMasterRowFieldValues("AccountId");

            try
            {
                Session["ProjectId"].ToString();
                Session["Id"].ToString();
            }
            catch { }
        }
        protected void ASPxBtnDetail_Click(object sender, EventArgs e)
        {

        }
    }
}
