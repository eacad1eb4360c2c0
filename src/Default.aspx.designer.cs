namespace Online
{
    public partial class _Default
    {
        protected global::System.Web.UI.WebControls.SqlDataSource SqlDataSource3;
        protected global::DevExpress.XtraCharts.Web.WebChartControl WebChartControl13;
        protected global::System.Web.UI.WebControls.SqlDataSource SqlDataSource1;
        protected global::System.Web.UI.WebControls.SqlDataSource SqlDataSource4;
        protected global::DevExpress.Web.ASPxGridView ASPxGridView1;
        protected global::System.Web.UI.WebControls.SqlDataSource SqlDataSource5;
        protected global::System.Web.UI.WebControls.SqlDataSource SqlDataSource6;
        protected global::DevExpress.XtraCharts.Web.WebChartControl WebChartControl1;
        protected global::System.Web.UI.WebControls.SqlDataSource SqlDataSource9;
        protected global::DevExpress.Web.ASPxGauges.ASPxGaugeControl ASPxGaugeControl1;
        protected global::DevExpress.Web.ASPxComboBox ASPxComboBox1;
        protected global::DevExpress.Web.ASPxComboBox cmbDateRange;
        protected global::System.Web.UI.WebControls.SqlDataSource SqlDataSource2;
        protected global::DevExpress.XtraCharts.Web.WebChartControl WebChartControl12;
        protected global::DevExpress.Web.ASPxGauges.ASPxGaugeControl ASPxGaugeControl2;
    }
}
