using System.CodeDom;
using System.Security.Permissions;

namespace Ralsavel.Core.Compilers
{
	/// <summary>
	/// Provides a base class for code file CodeDom compiler.
	/// </summary>
	[PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
	[PermissionSet(SecurityAction.InheritanceDemand, Name = "FullTrust")]
	public class CodeDomCompilerMarshalByRef<TUnit> : AssemblyCompilerMarshalByRef<TUnit>
	{
		/// <summary>
		/// Initializes a new instance of the CodeDomCompilerMarshalByRef class.
		/// </summary>
		public CodeDomCompilerMarshalByRef() : base() { }

		protected override bool compile(AssemblyCompilationType compilationType)
		{
			var units = ConvertUnits<CodeCompileUnit>();
			return CompileFromDom(compilationType, units);
		}
	}

	/// <summary>
	/// Provides a class for code file CodeDom compiler.
	/// </summary>
	[PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
	[PermissionSet(SecurityAction.InheritanceDemand, Name = "FullTrust")]
	public sealed class CodeDomCompilerMarshalByRef : CodeDomCompilerMarshalByRef<CodeCompileUnit>
	{
		/// <summary>
		/// Initializes a new instance of the CodeDomCompilerMarshalByRef class.
		/// </summary>
		public CodeDomCompilerMarshalByRef() : base() { }
	}
}
