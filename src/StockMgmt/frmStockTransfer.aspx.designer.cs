namespace Online.StockMgmt
{
    public partial class frmStockTransfer
    {
        protected global::DevExpress.Web.ASPxPanel ASPxPanel1;
        protected global::DevExpress.Web.ASPxButton ASPxButton1;
        protected global::DevExpress.Web.ASPxDateEdit ASPxDateEdit1;
        protected global::DevExpress.Web.ASPxComboBox cmbToStock;
        protected global::System.Web.UI.WebControls.SqlDataSource SqlDataSource3;
        protected global::DevExpress.Web.ASPxTextBox txtQty;
        protected global::DevExpress.Web.ASPxComboBox cmbItems;
        protected global::System.Web.UI.WebControls.SqlDataSource SqlDataSource1;
        protected global::DevExpress.Web.ASPxGridView ASPxGridView1;
        protected global::DevExpress.Web.ASPxLabel lblProject;
        protected global::System.Web.UI.WebControls.SqlDataSource SqlDataSource2;
    }
}
