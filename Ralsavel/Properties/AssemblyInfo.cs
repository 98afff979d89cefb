using System.Reflection;

// A .vrs file stores the library version and loads only under the same version
// (VersionControl.Verify), so the version is fixed here, at the release Core carries.
[assembly: AssemblyVersion("0.7.4.0")]
