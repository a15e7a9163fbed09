// Stand-in for the VectorDraw CAD engine (document model only, no rendering).
// Namespaces that the program imports with a using directive but takes nothing from.
namespace VectorDraw.Professional.ActionUtilities { public static class NamespaceMarker { } }
namespace VectorDraw.Professional.ActionUtility { public static class NamespaceMarker { } }
namespace VectorDraw.Professional.Command { public static class NamespaceMarker { } }
namespace VectorDraw.Professional.CommandLine { public static class NamespaceMarker { } }
namespace VectorDraw.Professional.ComponentGUI { public static class NamespaceMarker { } }
namespace VectorDraw.Professional.ComponentModel { public static class NamespaceMarker { } }
namespace VectorDraw.Professional.ConstantValues { public static class NamespaceMarker { } }
namespace VectorDraw.Professional.MultiThread { public static class NamespaceMarker { } }
namespace VectorDraw.Professional.PrdShapes { public static class NamespaceMarker { } }
namespace VectorDraw.Professional.PrimaryObjects { public static class NamespaceMarker { } }
namespace VectorDraw.Professional.Utilities { public static class NamespaceMarker { } }
namespace VectorDraw.Professional.vdBaseEditor { public static class NamespaceMarker { } }
namespace VectorDraw.Professional.vdPrimaryTypes { public static class NamespaceMarker { } }
namespace VectorDraw.Professional.vdUtilities { public static class NamespaceMarker { } }
