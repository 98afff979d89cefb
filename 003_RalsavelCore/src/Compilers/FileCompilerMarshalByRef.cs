/*
 * Compiler variant whose units are source file paths; compile casts them to strings for
 * CompileFromFile, which first checks that every file exists.
 */
using System.Diagnostics.Contracts;
using System.Security.Permissions;

namespace Ralsavel.Core.Compilers
{
	[PermissionSet(SecurityAction.InheritanceDemand, Name = "FullTrust")]
	[PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
	public class FileCompilerMarshalByRef<TUnit> : AssemblyCompilerMarshalByRef<TUnit>
	{
		public FileCompilerMarshalByRef() { }

		protected override bool compile(AssemblyCompilationType compilationType)
		{
			return this.CompileFromFile(compilationType, this.ConvertUnits<string>());
		}
	}
}
