namespace Online
{
    public partial class frmAddGodam
    {
        protected global::DevExpress.Web.ASPxPanel ASPxPanel1;

        protected global::DevExpress.Web.ASPxLabel ASPxLabel5;

        protected global::DevExpress.Web.ASPxTextBox txtProductUrdu;

        protected global::DevExpress.Web.ASPxButton ASPxButton1;

        protected global::System.Web.UI.WebControls.SqlDataSource SqlDataSource1;

        protected global::DevExpress.Web.ASPxGridView ASPxGridView1;
    }
}
