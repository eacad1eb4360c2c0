namespace Online
{
    public partial class frmRufProducts
    {
        protected global::System.Web.UI.ScriptManager ScriptManager2;
        protected global::System.Web.UI.UpdatePanel UpdatePanel2;
        protected global::DevExpress.Web.ASPxPanel ASPxPanel1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::DevExpress.Web.ASPxLabel ASPxLabel10;
        protected global::DevExpress.Web.ASPxComboBox cmbAccount;
        protected global::DevExpress.Web.ASPxLabel ASPxLabel12;
        protected global::DevExpress.Web.ASPxComboBox ASPxComboBox1;
        protected global::DevExpress.Web.ASPxLabel ASPxLabel13;
        protected global::DevExpress.Web.ASPxTextBox txtPurDetail0;
        protected global::DevExpress.Web.ASPxLabel ASPxLabel14;
        protected global::DevExpress.Web.ASPxTextBox txtBillNo;
        protected global::DevExpress.Web.ASPxButton ASPxButton5;
        protected global::System.Web.UI.WebControls.SqlDataSource SqlDataSource3;
        protected global::System.Web.UI.WebControls.SqlDataSource SqlDataSource5;
        protected global::DevExpress.Web.ASPxLabel ASPxLabel1;
        protected global::DevExpress.Web.ASPxLabel ASPxLabel11;
        protected global::DevExpress.Web.ASPxLabel ASPxLabel4;
        protected global::DevExpress.Web.ASPxLabel ASPxLabel7;
        protected global::DevExpress.Web.ASPxLabel ASPxLabel8;
        protected global::DevExpress.Web.ASPxLabel ASPxLabel5;
        protected global::DevExpress.Web.ASPxLabel lblProjects;
        protected global::DevExpress.Web.ASPxButton ASPxButton2;
        protected global::System.Web.UI.WebControls.SqlDataSource SqlDataSource4;
        protected global::DevExpress.Web.ASPxComboBox cmbItems;
        protected global::DevExpress.Web.ASPxTextBox txtPurDetail;
        protected global::DevExpress.Web.ASPxTextBox txtQty;
        protected global::DevExpress.Web.ASPxComboBox cmbUnit;
        protected global::DevExpress.Web.ASPxTextBox txtCurRate;
        protected global::DevExpress.Web.ASPxTextBox txtPrice;
        protected global::DevExpress.Web.ASPxButton ASPxButton1;
        protected global::System.Web.UI.WebControls.SqlDataSource SqlDataSource1;
        protected global::DevExpress.Web.ASPxLabel ASPxLabel9;
        protected global::DevExpress.Web.ASPxLabel lblGridId;
        protected global::DevExpress.Web.ASPxGridView ASPxGridView2;
        protected global::System.Web.UI.WebControls.SqlDataSource SqlDataSource6;
        protected global::DevExpress.Web.ASPxPopupControl ASPxPopupControl1;
        protected global::DevExpress.Web.ASPxButton ASPxButton3;
        protected global::DevExpress.Web.ASPxButton ASPxButton4;
    }
}
