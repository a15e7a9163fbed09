// The tests share the library database files beside the program, so they run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace AldaVio.Tests
{
    internal static class CommonFolderSetup
    {
        // Lays out the common folder before any test runs, as the start does before it builds a workspace.
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void LayOutCommonFolder()
        {
            SettingsUtilities.CreatePathsAndFilesIfNotFound();
        }
    }
}

namespace System.Runtime.CompilerServices
{
    // net48 lacks the attribute; the compiler needs only its name.
    [AttributeUsage(AttributeTargets.Method, Inherited = false)]
    internal sealed class ModuleInitializerAttribute : Attribute
    {
    }
}
