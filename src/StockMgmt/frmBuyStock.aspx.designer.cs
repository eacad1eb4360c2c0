namespace Online.StockMgmt
{
    public partial class frmBuyStock
    {
        protected global::DevExpress.Web.ASPxPanel ASPxPanel1;

        protected global::DevExpress.Web.ASPxComboBox ASPxComboBox2;

        protected global::System.Web.UI.WebControls.SqlDataSource SqlDataSource2;

        protected global::DevExpress.Web.ASPxGridView ASPxGridView1;

        protected global::DevExpress.Web.ASPxLabel lblGridId;

        protected global::DevExpress.Web.ASPxLabel lblProductId;

        protected global::DevExpress.Web.ASPxLabel lblInvId;

        protected global::System.Web.UI.WebControls.SqlDataSource SqlDataSource1;

        protected global::DevExpress.Web.ASPxLabel lblProjects;
    }
}
