using System.Diagnostics.Contracts;

namespace Ralsavel.Core.Compilers
{
	public class AssemblySourceCompiler<TUnit>
		: AssemblyAppDomainCompiler<TUnit, SourceCompilerMarshalByRef<TUnit>>
	{
		/// <summary>
		/// Units are appended in the given order after any existing ones.
		/// </summary>
		public void AddSources(params TUnit[] sources)
		{
			foreach (TUnit source in sources)
				this.Parameters.Units.Add(source);
		}
	}
}
