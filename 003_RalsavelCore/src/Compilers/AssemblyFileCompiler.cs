using System.Diagnostics.Contracts;

namespace Ralsavel.Core.Compilers
{
	public class AssemblyFileCompiler<TUnit>
		: AssemblyAppDomainCompiler<TUnit, FileCompilerMarshalByRef<TUnit>>
	{
		public void AddFiles(params TUnit[] filenames)
		{
			foreach (TUnit filename in filenames)
				this.Parameters.Units.Add(filename);
		}
	}
}
