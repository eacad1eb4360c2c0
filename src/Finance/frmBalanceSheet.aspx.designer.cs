namespace Online.Finance
{
    public partial class frmBalanceSh
    {
        protected global::DevExpress.Web.ASPxPanel ASPxPanel1;
        protected global::DevExpress.Web.ASPxComboBox cmbCurrency;
        protected global::DevExpress.Web.ASPxGridView ASPxGridView1;
        protected global::System.Web.UI.WebControls.SqlDataSource SqlDataSource2;
        protected global::System.Web.UI.WebControls.SqlDataSource SqlDataSource3;
        protected global::DevExpress.Web.ASPxLabel lblGridId;
    }
}
