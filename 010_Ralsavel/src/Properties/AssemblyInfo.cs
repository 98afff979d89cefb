using System.Reflection;
using System.Runtime.InteropServices;

[assembly: AssemblyTitle("Ralsavel")]
[assembly: AssemblyProduct("Ralsavel")]
[assembly: ComVisible(false)]

// A .vrs file stores the library version and loads only under the same version
// (VersionControl.Verify), so the version is fixed here.
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
