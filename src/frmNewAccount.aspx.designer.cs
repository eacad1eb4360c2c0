namespace Online
{
    public partial class frmNewAccount
    {
        protected global::DevExpress.Web.ASPxPanel ASPxPanel1;

        protected global::DevExpress.Web.ASPxLabel ASPxLabel1;

        protected global::DevExpress.Web.ASPxComboBox cmbAccount;

        protected global::System.Web.UI.WebControls.SqlDataSource SqlDataSource3;

        protected global::System.Web.UI.WebControls.Label lblProjects;

        protected global::DevExpress.Web.ASPxLabel ASPxLabel6;

        protected global::DevExpress.Web.ASPxComboBox cmbType;

        protected global::System.Web.UI.WebControls.SqlDataSource SqlDataSource1;

        protected global::DevExpress.Web.ASPxLabel ASPxLabel7;

        protected global::DevExpress.Web.ASPxDateEdit ASPxDateEdit1;

        protected global::DevExpress.Web.ASPxLabel ASPxLabel5;

        protected global::DevExpress.Web.ASPxTextBox txtDesc;

        protected global::DevExpress.Web.ASPxLabel ASPxLabel4;

        protected global::DevExpress.Web.ASPxTextBox txtAdd;

        protected global::DevExpress.Web.ASPxLabel ASPxLabel3;

        protected global::DevExpress.Web.ASPxTextBox txtctc;

        protected global::DevExpress.Web.ASPxLabel ASPxLabel8;

        protected global::DevExpress.Web.ASPxTextBox txtLimit;

        protected global::DevExpress.Web.ASPxButton ASPxButton1;
    }
}
