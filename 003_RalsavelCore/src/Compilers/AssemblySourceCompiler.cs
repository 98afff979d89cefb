/*
 * Lets callers append more units to the parameter list of an app-domain compiler after it has been
 * constructed, using either the name-only or the name, domain and units constructor.
 */
using System.Diagnostics.Contracts;

namespace Ralsavel.Core.Compilers
{
	public class AssemblySourceCompiler<TUnit>
		: AssemblyAppDomainCompiler<TUnit, SourceCompilerMarshalByRef<TUnit>>
	{
		public AssemblySourceCompiler(string name, System.AppDomain appDomain, params TUnit[] units) : base(name, appDomain, units) { }

		public AssemblySourceCompiler(string name) : base(name) { }

		public void AddSources(params TUnit[] sources)
		{
			// Units are added in argument order, and duplicates are not filtered out.
			foreach (TUnit source in sources)
				this.Parameters.Units.Add(source);
		}
	}
}
