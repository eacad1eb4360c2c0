namespace Online.StockMgmt
{
    public partial class frmStockTrfHist
    {
        protected global::DevExpress.Web.ASPxPanel ASPxPanel1;
        protected global::DevExpress.Web.ASPxDateEdit ASPxDateEdit2;
        protected global::DevExpress.Web.ASPxDateEdit ASPxDateEdit1;
        protected global::DevExpress.Web.ASPxGridView ASPxGridView1;
        protected global::DevExpress.Web.ASPxLabel lblProject;
        protected global::System.Web.UI.WebControls.SqlDataSource SqlDataSource2;
    }
}
