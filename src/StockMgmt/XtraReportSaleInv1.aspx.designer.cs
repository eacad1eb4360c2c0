namespace Online {
    
    
    public partial class XtraReportSaleInv1 {
        
        protected global::DevExpress.Web.ASPxTextBox txtBillNo;
        
        protected global::DevExpress.XtraReports.Web.ASPxDocumentViewer ASPxDocumentViewer2;
    }
}
