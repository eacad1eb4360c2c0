namespace Online
{
    public partial class frmSale
    {
        protected global::DevExpress.Web.ASPxPanel ASPxPanel1;
        protected global::DevExpress.Web.ASPxGridView ASPxGridView2;
        protected global::System.Web.UI.WebControls.SqlDataSource SqlDataSource4;
        protected global::DevExpress.Web.ASPxComboBox cmbCharges;
        protected global::DevExpress.Web.ASPxTextBox txtChargesAm;
        protected global::DevExpress.Web.ASPxButton ASPxButton5;
        protected global::DevExpress.Web.ASPxDateEdit ASPxDateEdit1;
        protected global::DevExpress.Web.ASPxButton ASPxButton4;
        protected global::DevExpress.Web.ASPxTextBox txtBillNo;
        protected global::DevExpress.Web.ASPxTextBox txtCustName;
        protected global::DevExpress.Web.ASPxButton ASPxButton6;
        protected global::DevExpress.Web.ASPxLabel lblPur0;
        protected global::DevExpress.Web.ASPxLabel lblLimit;
        protected global::DevExpress.Web.ASPxLabel lblPur1;
        protected global::DevExpress.Web.ASPxLabel lblDues;
        protected global::DevExpress.Web.ASPxComboBox cmbAccount;
        protected global::System.Web.UI.WebControls.SqlDataSource SqlDataSource3;
        protected global::DevExpress.Web.ASPxLabel lblPur;
        protected global::DevExpress.Web.ASPxLabel ASPxLabel1;
        protected global::DevExpress.Web.ASPxLabel ASPxLabel7;
        protected global::DevExpress.Web.ASPxLabel lblAddExpen;
        protected global::DevExpress.Web.ASPxLabel ASPxLabel4;
        protected global::DevExpress.Web.ASPxLabel ASPxLabel5;
        protected global::DevExpress.Web.ASPxButton ASPxButton3;
        protected global::DevExpress.Web.ASPxButton ASPxButton2;
        protected global::DevExpress.Web.ASPxButton ASPxButton1;
        protected global::DevExpress.Web.ASPxLabel lblStatus;
        protected global::DevExpress.Web.ASPxTextBox txtQty;
        protected global::DevExpress.Web.ASPxTextBox txtDiscount;
        protected global::DevExpress.Web.ASPxTextBox txtAddExpen;
        protected global::DevExpress.Web.ASPxTextBox txtSale;
        protected global::DevExpress.Web.ASPxComboBox cmbItems;
        protected global::DevExpress.Web.ASPxGridView ASPxGridView1;
        protected global::DevExpress.Web.ASPxLabel lblGridId;
        protected global::DevExpress.Web.ASPxLabel lblProject;
        protected global::System.Web.UI.WebControls.SqlDataSource SqlDataSource2;
        protected global::System.Web.UI.WebControls.SqlDataSource SqlDataSource1;
    }
}
