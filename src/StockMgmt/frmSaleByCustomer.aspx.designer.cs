namespace Online.StockMgmt
{
    public partial class frmSaleByCustomer
    {
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::DevExpress.Web.ASPxPanel ASPxPanel1;
        protected global::DevExpress.Web.ASPxComboBox cmbAccount;
        protected global::System.Web.UI.WebControls.SqlDataSource SqlDataSource4;
        protected global::DevExpress.Web.ASPxLabel ASPxLabel8;
        protected global::DevExpress.Web.ASPxDateEdit ASPxDateEdit2;
        protected global::DevExpress.Web.ASPxLabel ASPxLabel7;
        protected global::DevExpress.Web.ASPxDateEdit ASPxDateEdit1;
        protected global::DevExpress.Web.ASPxGridView ASPxGridView2;
        protected global::System.Web.UI.WebControls.SqlDataSource SqlDataSource3;
        protected global::DevExpress.Web.ASPxLabel lblGridId;
    }
}
