// Replaces DevExpress's namespaces that the code only imports (a small stand-in on WinForms).
// A namespace exists in an assembly only if it holds a public type, hence one marker each.
namespace DevExpress.Data.Filtering { public static class NamespaceMarker { } }
namespace DevExpress.XtraEditors.ViewInfo { public static class NamespaceMarker { } }
namespace DevExpress.XtraGrid.Repository { public static class NamespaceMarker { } }
namespace DevExpress.XtraLayout.Customization { public static class NamespaceMarker { } }
namespace DevExpress.XtraGrid.Views.Grid.ViewInfo { public static class NamespaceMarker { } }
