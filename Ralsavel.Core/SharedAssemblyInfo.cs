using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security;
using System.Security.Permissions;

[assembly: AssemblyCompany("Ralsavel")]
[assembly: AssemblyTrademark("Ralsavel")] 
[assembly: AssemblyVersion("0.7.4.*")]
[assembly: AssemblyFileVersion("0.7.4.0")]
[assembly: InternalsVisibleTo("Ralsavel.CoreTests")]
[assembly: InternalsVisibleTo("Ralsavel.CorePerformanceTests")]
