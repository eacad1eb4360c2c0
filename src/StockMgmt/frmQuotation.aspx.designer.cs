namespace Online.StockMgmt
{
    public partial class frmQuotation
    {
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::DevExpress.Web.ASPxTextBox txtBillNo;
        protected global::DevExpress.Web.ASPxButton btnLoad;
        protected global::DevExpress.Web.ASPxDateEdit ASPxDateEdit1;
        protected global::DevExpress.Web.ASPxTextBox txtCustName;
        protected global::DevExpress.Web.ASPxTextBox txtDescrip;
        protected global::DevExpress.Web.ASPxTextBox txtSale;
        protected global::DevExpress.Web.ASPxTextBox txtQty;
        protected global::DevExpress.Web.ASPxButton ASPxButton1;
        protected global::DevExpress.Web.ASPxButton ASPxButton3;
        protected global::DevExpress.Web.ASPxGridView ASPxGridView1;
        protected global::System.Web.UI.WebControls.SqlDataSource SqlDataSource2;
        protected global::DevExpress.Web.ASPxLabel lblGridId;
        protected global::DevExpress.Web.ASPxLabel ASPxLabel1;
    }
}
