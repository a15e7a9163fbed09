// Stand-in for the VectorDraw CAD engine (document model only, no rendering).
// Namespaces that the program imports with a using directive but takes nothing from.
namespace VectorDraw.Professional.ActionUtilities { internal static class NamespaceMarker { } }
namespace VectorDraw.Professional.ActionUtility { internal static class NamespaceMarker { } }
namespace VectorDraw.Professional.Command { internal static class NamespaceMarker { } }
namespace VectorDraw.Professional.CommandLine { internal static class NamespaceMarker { } }
namespace VectorDraw.Professional.ComponentGUI { internal static class NamespaceMarker { } }
namespace VectorDraw.Professional.ComponentModel { internal static class NamespaceMarker { } }
namespace VectorDraw.Professional.ConstantValues { internal static class NamespaceMarker { } }
namespace VectorDraw.Professional.MultiThread { internal static class NamespaceMarker { } }
namespace VectorDraw.Professional.PrdShapes { internal static class NamespaceMarker { } }
namespace VectorDraw.Professional.PrimaryObjects { internal static class NamespaceMarker { } }
namespace VectorDraw.Professional.Utilities { internal static class NamespaceMarker { } }
namespace VectorDraw.Professional.vdBaseEditor { internal static class NamespaceMarker { } }
namespace VectorDraw.Professional.vdPrimaryTypes { internal static class NamespaceMarker { } }
namespace VectorDraw.Professional.vdUtilities { internal static class NamespaceMarker { } }
