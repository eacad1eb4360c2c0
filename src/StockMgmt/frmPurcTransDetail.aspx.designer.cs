namespace Online.StockMgmt
{
    public partial class frmPurcTransDetail
    {
        protected global::DevExpress.Web.ASPxDateEdit ASPxDateEdit1;
        protected global::DevExpress.Web.ASPxDateEdit ASPxDateEdit2;
        protected global::DevExpress.Web.ASPxGridView ASPxGridView2;
        protected global::DevExpress.Web.ASPxGridView ASPxGridView3;
        protected global::System.Web.UI.WebControls.SqlDataSource SqlDataSource1;
        protected global::System.Web.UI.WebControls.SqlDataSource SqlDataSource2;
    }
}
