namespace Online.Finance
{
    public partial class frmLedger2
    {
        protected global::DevExpress.Web.ASPxPanel ASPxPanel1;

        protected global::DevExpress.Web.ASPxComboBox cmbUnit;

        protected global::DevExpress.Web.ASPxDateEdit ASPxDateEdit2;

        protected global::DevExpress.Web.ASPxDateEdit ASPxDateEdit1;

        protected global::System.Web.UI.WebControls.SqlDataSource SqlDataSource3;

        protected global::DevExpress.Web.ASPxComboBox cmbAccount;

        protected global::System.Web.UI.WebControls.Label lblProjects;

        protected global::System.Web.UI.WebControls.Label lblProjects0;

        protected global::DevExpress.XtraReports.Web.ASPxDocumentViewer ASPxDocumentViewer1;
    }
}
