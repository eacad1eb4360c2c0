namespace Online.Finance
{
    public partial class frmCurrencyPurchase
    {
        protected global::DevExpress.Web.ASPxPanel ASPxPanel1;
        protected global::DevExpress.Web.ASPxLabel lblStatus;
        protected global::DevExpress.Web.ASPxLabel ASPxLabel6;
        protected global::DevExpress.Web.ASPxComboBox cmbEntryType;
        protected global::DevExpress.Web.ASPxLabel ASPxLabel12;
        protected global::DevExpress.Web.ASPxDateEdit ASPxDateEdit1;
        protected global::DevExpress.Web.ASPxLabel ASPxLabel9;
        protected global::DevExpress.Web.ASPxComboBox cmbCurrency2;
        protected global::DevExpress.Web.ASPxLabel ASPxLabel7;
        protected global::DevExpress.Web.ASPxComboBox cmbCurrency;
        protected global::DevExpress.Web.ASPxLabel ASPxLabel1;
        protected global::DevExpress.Web.ASPxComboBox cmbAccount;
        protected global::System.Web.UI.WebControls.SqlDataSource SqlDataSource3;
        protected global::DevExpress.Web.ASPxLabel ASPxLabel8;
        protected global::DevExpress.Web.ASPxComboBox cmbAccount2;
        protected global::System.Web.UI.WebControls.SqlDataSource SqlDataSource4;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::DevExpress.Web.ASPxLabel ASPxLabel2;
        protected global::DevExpress.Web.ASPxTextBox txtDebit;
        protected global::DevExpress.Web.ASPxLabel ASPxLabel10;
        protected global::DevExpress.Web.ASPxTextBox txtRate;
        protected global::DevExpress.Web.ASPxLabel ASPxLabel11;
        protected global::DevExpress.Web.ASPxTextBox txtTotal;
        protected global::DevExpress.Web.ASPxLabel ASPxLabel4;
        protected global::DevExpress.Web.ASPxTextBox txtDesc;
        protected global::DevExpress.Web.ASPxLabel ASPxLabel5;
        protected global::DevExpress.Web.ASPxComboBox cmbType;
        protected global::DevExpress.Web.ASPxTextBox txtVoucherNo;
        protected global::DevExpress.Web.ASPxButton ASPxButton1;
        protected global::System.Web.UI.WebControls.Label lblProjects;
        protected global::DevExpress.Web.ASPxGridView ASPxGridView1;
        protected global::DevExpress.Web.ASPxDateEdit ASPxDateEdit3;
        protected global::DevExpress.Web.ASPxDateEdit ASPxDateEdit2;
        protected global::System.Web.UI.WebControls.SqlDataSource SqlDataSource5;
    }
}
