using System.CodeDom;
using System.CodeDom.Compiler;
using System.Diagnostics.Contracts;
using System.Security.Permissions;

namespace Ralsavel.Core.Compilers
{
	[PermissionSet(SecurityAction.InheritanceDemand, Name = "FullTrust")]
	[PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
	public class CodeDomCompilerMarshalByRef<TUnit> : AssemblyCompilerMarshalByRef<TUnit>
	{
		public CodeDomCompilerMarshalByRef() { }

		protected override bool compile(AssemblyCompilationType compilationType)
		{
			return this.CompileFromDom(compilationType, this.ConvertUnits<CodeCompileUnit>());
		}
	}
}
