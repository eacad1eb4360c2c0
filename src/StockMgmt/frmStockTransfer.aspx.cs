/*
 * Moves a quantity of a product from one stock row to that product's stock row at another account,
 * and logs each move. On the first request Page_Load defaults the date picker to today. The
 * transfer button checks the quantity. It then either creates the destination row as a copy of the
 * source or merges into the existing row at a weighted average price. Either way it adds a
 * StockTransferHist row, saves once, and rebinds the grid and the item list.
 */
using DevExpress.Web;
using DevExpress.Web.Data;
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Online.StockMgmt
{
    public partial class frmStockTransfer : System.Web.UI.Page
    {

        protected void Page_Load(object sender, EventArgs e)
        {

            // Runs only on the first request, so a date the user changed survives postbacks.
            if (!IsPostBack)
            {
                ASPxDateEdit1.Value = DateTime.Now.Date;
                cmbItems.Focus();
            }
        }

        protected void Page_Init(object sender, EventArgs e)
        {
            SqlDataSource1.ConnectionString = ConnectionStringProvider.GetConnectionString();
            SqlDataSource2.ConnectionString = ConnectionStringProvider.GetConnectionString();
            SqlDataSource3.ConnectionString = ConnectionStringProvider.GetConnectionString();

        }

        protected void ASPxButton1_Click(object sender, EventArgs e)
        {
            using (var db = new ConnectionStringProvider().GetTenantContext("on"))
            {
                // cmbItems' value is the source stock row's Id. Its selected item also carries the
                // ProductId used to find the destination row.
                int productId = Convert.ToInt32(cmbItems.SelectedItem.GetValue("ProductId"));
                int stockId = Convert.ToInt32(cmbItems.Value);
                int newStockId = Convert.ToInt32(cmbToStock.Value);
                // Returns null when the destination account has no row for this product, which
                // selects the create branch below. It throws if there is more than one such row.
                var targetStock = db.Stocks.SingleOrDefault(p => p.ProductId.Equals(productId) && p.AccountId.Equals(newStockId));
                var sourceStock = db.Stocks.SingleOrDefault(p => p.Id.Equals(stockId));
                // sourceStock is null if the selected stock id no longer exists, and this line then
                // throws.
                int fQty = sourceStock.FinalQuantity;
                int sQty = Convert.ToInt32(txtQty.Text);
                // A quantity of zero, a negative quantity, or more than the source holds changes
                // nothing and shows no message.
                if (sQty > 0 && fQty >= sQty)
                {
                    if (targetStock == null)
                    {
                        // The new row is an untracked copy of the source row's values, made the
                        // target's row below; the source row loses the quantity sent.
                        Stock newstock = (Stock)db.Entry(sourceStock).CurrentValues.ToObject();
                        sourceStock.FinalQuantity = sourceStock.FinalQuantity - sQty;
                        newstock.QuantityPurchase = 0;
                        newstock.QuantitySale = 0;
                        newstock.AccountId = newStockId;
                        newstock.FinalQuantity = sQty;
                        StockTransferHist hist = new StockTransferHist();
                        hist.SentQty = sQty;
                        hist.StockId = stockId;
                        // The history date comes from the clock, not from ASPxDateEdit1.
                        hist.Date = DateTime.Now.Date;
                        hist.ToStock = cmbToStock.Text;
                        db.StockTransferHists.Add(hist);
                        db.Stocks.Add(newstock);
                        db.SaveChanges();
                    }
                    else
                    {
                        decimal exisQty = targetStock.FinalQuantity;
                        decimal exisPrice = targetStock.PurchasePrice;
                        decimal existValue = exisQty * exisPrice;
                        // Weighted average price: 10 units held at 4.00 plus 5 units sent at 7.00
                        // gives (40 + 35) / 15 = 5.00, rounded to two places with ties to even.
                        decimal newValue = Convert.ToDecimal(txtQty.Text) * sourceStock.PurchasePrice;
                        decimal totalValue = existValue + newValue;
                        decimal unitPrice = totalValue / (Convert.ToDecimal(txtQty.Text) + targetStock.FinalQuantity);
                        decimal newPrice = Math.Round(unitPrice, 2);
                        targetStock.PurchasePrice = newPrice;
                        sourceStock.FinalQuantity = sourceStock.FinalQuantity - Convert.ToInt32(txtQty.Text);
                        targetStock.FinalQuantity = targetStock.FinalQuantity + Convert.ToInt32(txtQty.Text);
                        StockTransferHist hist = new StockTransferHist();
                        hist.SentQty = sQty;
                        hist.StockId = stockId;
                        hist.Date = DateTime.Now.Date;
                        hist.ToStock = cmbToStock.Text;
                        db.StockTransferHists.Add(hist);
                        // One SaveChanges writes the source decrease, the target update and the
                        // history row together.
                        db.SaveChanges();
                    }
                    // Rebinding shows the new quantities in the grid and the item list.
                    ASPxGridView1.DataBind();
                    cmbItems.DataBind();
                }
            }
        }
    }
}
