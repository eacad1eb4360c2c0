// Plain stand-in for DevExpress namespaces that the project imports but takes nothing from
// (DevExpress is not served here), written from how this project calls it.
//
// A namespace holding no type is not written into the assembly's metadata, so a `using` of it
// from another assembly fails with CS0234. The smallest thing that makes one exist is one
// internal type in it: internal, so nothing new is visible to the project. A marker in a nested
// namespace also makes its parents exist (DevExpress.Data comes from DevExpress.Data.Filtering);
// DevExpress.XtraCharts, DevExpress.XtraReports and DevExpress.XtraReports.Parameters need no
// marker, as they hold (or contain namespaces holding) real stand-in types.

namespace DevExpress.Charts { internal static class NamespaceMarker { } }

namespace DevExpress.Data.Filtering { internal static class NamespaceMarker { } }

namespace DevExpress.Export { internal static class NamespaceMarker { } }

namespace DevExpress.Printing { internal static class NamespaceMarker { } }

namespace DevExpress.Utils { internal static class NamespaceMarker { } }

namespace DevExpress.Web.ASPxTreeList { internal static class NamespaceMarker { } }

namespace DevExpress.Web.Internal { internal static class NamespaceMarker { } }

namespace DevExpress.Web.Rendering { internal static class NamespaceMarker { } }

namespace DevExpress.XtraPrinting { internal static class NamespaceMarker { } }
