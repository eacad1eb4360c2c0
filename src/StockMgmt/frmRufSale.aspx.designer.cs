namespace Online.StockMgmt
{
    public partial class frmRufSale
    {
        protected global::DevExpress.Web.ASPxPanel ASPxPanel1;
        protected global::DevExpress.Web.ASPxLabel ASPxLabel10;
        protected global::DevExpress.Web.ASPxLabel ASPxLabel8;
        protected global::DevExpress.Web.ASPxLabel ASPxLabel11;
        protected global::DevExpress.Web.ASPxLabel ASPxLabel7;
        protected global::DevExpress.Web.ASPxLabel ASPxLabel12;
        protected global::DevExpress.Web.ASPxLabel ASPxLabel9;
        protected global::System.Web.UI.WebControls.SqlDataSource SqlDataSource5;
        protected global::DevExpress.Web.ASPxComboBox cmbAccount;
        protected global::DevExpress.Web.ASPxTextBox txtPurDetail;
        protected global::DevExpress.Web.ASPxTextBox txtQty;
        protected global::DevExpress.Web.ASPxComboBox cmbUnit;
        protected global::DevExpress.Web.ASPxTextBox txtCurRate;
        protected global::DevExpress.Web.ASPxButton ASPxButton1;
        protected global::System.Web.UI.WebControls.SqlDataSource SqlDataSource6;
        protected global::DevExpress.Web.ASPxComboBox cmbAccountStock;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::DevExpress.Web.ASPxGridView ASPxGridView1;
        protected global::System.Web.UI.WebControls.SqlDataSource SqlDataSource1;
        protected global::DevExpress.Web.ASPxLabel lblProjects;
        protected global::DevExpress.Web.ASPxLabel lblTransfId;
        protected global::DevExpress.Web.ASPxLabel lblStockId;
    }
}
