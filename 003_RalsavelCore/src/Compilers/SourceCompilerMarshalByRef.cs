/*
 * Compiler variant whose units are source text; compile casts them to strings and passes them to
 * CompileFromSources as in-memory code.
 */
using System.Diagnostics.Contracts;
using System.Security.Permissions;

namespace Ralsavel.Core.Compilers
{
	[PermissionSet(SecurityAction.InheritanceDemand, Name = "FullTrust")]
	[PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
	public class SourceCompilerMarshalByRef<TUnit> : AssemblyCompilerMarshalByRef<TUnit>
	{
		public SourceCompilerMarshalByRef() { }

		protected override bool compile(AssemblyCompilationType compilationType)
		{
			return this.CompileFromSources(compilationType, this.ConvertUnits<string>());
		}
	}
}
