using System.Reflection;

// A .vrs file stores the library version and loads only under the same version
// (VersionControl.Verify), so the version is fixed here.
[assembly: AssemblyVersion("1.0.0.0")]
