using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: AssemblyTitle("AldaVio")]
[assembly: AssemblyProduct("AldaVio")]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
[assembly: InternalsVisibleTo("AldaVio.Tests")]
