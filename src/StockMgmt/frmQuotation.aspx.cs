/*
 * Builds a quotation one line at a time. Each save adds a Quotation row under the number in
 * txtBillNo, gives it a line number SN within that quotation, and rebinds the grid. When the
 * number box is empty, create picks the next number before the row is built. btnLoad refills the
 * date and customer for a typed number, ASPxButton3 passes the number to the report page under
 * session key QutId, and btnDelete removes one row by Id. Exceptions in these steps are caught
 * without any message to the user.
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
using DevExpress.Web.Data;

namespace Online.StockMgmt
{
    public partial class frmQuotation : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            
        }
        protected void Page_Init(object sender, EventArgs e)
        {
            // Set during Init so the grid's data source has a connection before any data binding
            // later in the page lifecycle.
            SqlDataSource2.ConnectionString = ConnectionStringProvider.GetConnectionString();

        }

        protected void ASPxGridView1_RowDeleted(object sender, ASPxDataDeletedEventArgs e)
        {

        }

        protected void ASPxButton1_Click(object sender, EventArgs e)
        {
            if (validate() == 0)
            {
                try
                {
                    using (EDMSContainer context = new ConnectionStringProvider().GetTenantContext("on"))
                    {
                        // For a new quotation, create fills txtBillNo first, so the parse a few
                        // lines below sees a number instead of empty text.
                        if (txtBillNo.Text == "")
                        {
                            create();
                        }
                        Quotation obj = new Quotation();
                            obj.Date = Convert.ToDateTime(ASPxDateEdit1.Value);
                            obj.Name = txtCustName.Text;
                            // Price and Qty must be whole numbers. Text such as 12.5, or an empty
                            // box, makes Convert.ToInt32 throw, and the catch below drops the
                            // whole save.
                            obj.Price = Convert.ToInt32(txtSale.Text);
                            obj.Qty = Convert.ToInt32(txtQty.Text);
                            obj.ItemDescrip = txtDescrip.Text;
                            obj.QuotationNo = Convert.ToInt32(txtBillNo.Text);
                            // Counted before Add, so the new row is not included: a quotation that
                            // already has 3 rows gets SN 4. After a delete the count shrinks and
                            // SNs can repeat. For example, rows 1, 2, 3 minus row 2 leaves a count
                            // of 2, so the next line also gets SN 3.
                            int count = context.Quotations.Count(p => p.QuotationNo == obj.QuotationNo);
                            obj.SN = count + 1;
                            context.Quotations.Add(obj);
                            context.SaveChanges();
                            // Only the item fields are cleared; date, customer and number stay, so
                            // the next line joins the same quotation.
                            txtDescrip.Text = "";
                            txtQty.Text = "";
                            txtSale.Text = "";
                            ASPxGridView1.DataBind();
                            txtDescrip.Focus();
                        
                    }

                }
                catch
                {

                }
            }
        }
        /// <summary>
        /// Takes the QuotationNo of the row with the highest Id, not the highest QuotationNo, and
        /// adds one; an empty table yields 1. It writes only while the box is still empty, so a
        /// typed number is never replaced.
        /// </summary>
        public void create()
        {
            try
            {
                using (EDMSContainer context = new ConnectionStringProvider().GetTenantContext("on"))
                {
                    if (txtBillNo.Text == "")
                    {
                        Quotation obj = context.Quotations.OrderByDescending(x => x.Id).FirstOrDefault();
                        int bill = (obj != null ? obj.QuotationNo : 0) + 1;
                        txtBillNo.Text = bill.ToString();
                    }
                }

            }
            catch
            {

            }
        }
        /// <summary>
        /// Checks only the description. It returns 1 and colours the box when the description is
        /// empty; otherwise it resets the box to white and returns 0.
        /// </summary>
        public int validate()
        {
            int error = 0;
            if (txtDescrip.Text == "")
            {


                txtDescrip.BackColor = System.Drawing.Color.LightCoral;
                error = 1;
            }
            else
            {
                txtDescrip.BackColor = System.Drawing.Color.White;

            }


            return error;
        }

        protected void ASPxButton2_Click(object sender, EventArgs e)
        {

        }

        protected void ASPxButton3_Click(object sender, EventArgs e)
        {
           
            if (txtBillNo.Text != "")
            {
                // Stored as the box's text, while frmQuotationReport stores an int under the same
                // key.
                Session["QutId"] = txtBillNo.Text;
                Response.Redirect("~/StockMgmt/XtraReportQuotation.aspx");
            }
        }

        protected void btnDelete_Click(object sender, EventArgs e)
        {
            ASPxButton b = (ASPxButton)sender;
            // The button's CommandArgument is parsed as the Id of the Quotation row to remove.
            int rowId = Convert.ToInt32(b.CommandArgument);
            using (EDMSContainer context = new ConnectionStringProvider().GetTenantContext("on"))
            {
                try
                {

                    Quotation c = context.Quotations.SingleOrDefault(p => p.Id.Equals(rowId));
                    context.Quotations.Remove(c);
                    context.SaveChanges();
                    ASPxGridView1.DataBind();
                }
                catch
                {
                }
            }
        }

        protected void ASPxGridView1_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                ASPxGridView gridView = (ASPxGridView)sender;
                // Reads the focused row rather than a selected one. If no value comes back,
                // ToString throws and lblGridId keeps its old text.
                object val = gridView.GetRowValues(gridView.FocusedRowIndex, "Id");

                lblGridId.Text = val.ToString();

            }
            catch
            {
            }
        }

        protected void btnLoad_Click(object sender, EventArgs e)
        {
            try
            {
                using (EDMSContainer context = new ConnectionStringProvider().GetTenantContext("on"))
                {
                    Quotation obj;
                    if (txtBillNo.Text != "")
                    {
                        int qutNo = Convert.ToInt32(txtBillNo.Text);
                        // The newest row of that quotation, by Id, supplies the header values,
                        // since every line stores its own date and name.
                        obj = context.Quotations.Where(p => p.QuotationNo == qutNo).OrderByDescending(p => p.Id).FirstOrDefault();
                        if (obj != null)
                        {
                            ASPxDateEdit1.Value = obj.Date;
                            txtCustName.Text = obj.Name;

                        }
                    }
                }
            }
            catch
            {

            }
            // Outside the try, so the grid is rebound even when the number does not parse.
            ASPxGridView1.DataBind();
        }
    }
   
}
