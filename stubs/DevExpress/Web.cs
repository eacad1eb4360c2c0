namespace DevExpress.Web { }
