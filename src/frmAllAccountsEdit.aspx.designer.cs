namespace Online
{
    public partial class frmAllAccountsEdit
    {
        protected global::DevExpress.Web.ASPxPanel ASPxPanel1;

        protected global::DevExpress.Web.ASPxGridView ASPxGridView1;

        protected global::DevExpress.Web.ASPxLabel lblGridId;

        protected global::System.Web.UI.WebControls.SqlDataSource SqlDataSource2;
    }
}
