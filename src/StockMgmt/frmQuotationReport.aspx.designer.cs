namespace Online.StockMgmt
{
    public partial class frmQuotationReport
    {
        protected global::DevExpress.Web.ASPxGridView ASPxGridView1;
        protected global::System.Web.UI.WebControls.SqlDataSource SqlDataSource2;
    }
}
