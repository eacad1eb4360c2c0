namespace Online.StockMgmt
{
    public partial class frmSaleNew
    {
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::DevExpress.Web.ASPxTextBox txtBillNo;
        protected global::DevExpress.Web.ASPxButton btnLoad;
        protected global::DevExpress.Web.ASPxDateEdit ASPxDateEdit1;
        protected global::DevExpress.Web.ASPxComboBox cmbAccount;
        protected global::System.Web.UI.WebControls.SqlDataSource SqlDataSource3;
        protected global::DevExpress.Web.ASPxLabel lblPur0;
        protected global::DevExpress.Web.ASPxLabel lblLimit;
        protected global::DevExpress.Web.ASPxLabel lblPur1;
        protected global::DevExpress.Web.ASPxLabel lblDues;
        protected global::DevExpress.Web.ASPxButton btnSaveCust;
        protected global::DevExpress.Web.ASPxTextBox txtCustName;
        protected global::DevExpress.Web.ASPxComboBox cmbItems;
        protected global::System.Web.UI.WebControls.SqlDataSource SqlDataSource1;
        protected global::DevExpress.Web.ASPxTextBox txtSale;
        protected global::DevExpress.Web.ASPxTextBox txtAddExpen;
        protected global::DevExpress.Web.ASPxTextBox txtQty;
        protected global::DevExpress.Web.ASPxButton ASPxButton1;
        protected global::DevExpress.Web.ASPxButton ASPxButton2;
        protected global::DevExpress.Web.ASPxButton ASPxButton3;
        protected global::DevExpress.Web.ASPxButton btnCashReceived;
        protected global::DevExpress.Web.ASPxLabel lblTotal;
        protected global::DevExpress.Web.ASPxLabel lblStatus;
        protected global::DevExpress.Web.ASPxGridView ASPxGridView1;
        protected global::System.Web.UI.WebControls.SqlDataSource SqlDataSource2;
        protected global::DevExpress.Web.ASPxLabel lblGridId;
        protected global::DevExpress.Web.ASPxLabel ASPxLabel1;
        protected global::DevExpress.Web.ASPxLabel lblProject;
        protected global::DevExpress.Web.ASPxLabel lblBillId;
        protected global::DevExpress.Web.ASPxPopupControl ASPxPopupControl1;
    }
}
