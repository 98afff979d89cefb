using System;
using System.CodeDom.Compiler;
using System.Collections.Specialized;

namespace Ralsavel.Core.Compilers
{
	/// <summary>
	/// Represents an action invoked by an assembly compiler.
	/// </summary>
	public delegate object AssemblyCompilerAction<TUnit>(AssemblyCompilerActionData<TUnit> data);

	/// <summary>
	/// Represents an assembly compiler.
	/// </summary>
	public interface IAssemblyCompiler<TUnit>
	{
		/// <summary>
		/// Gets type of the compilation.
		/// </summary>
		AssemblyCompilationType CompilationType { get; }
		/// <summary>
		/// Gets parameters of the compiler.
		/// </summary>
		AssemblyCompilerParameters<TUnit> Parameters { get; }
		/// <summary>
		/// Gets information about the compilation.
		/// </summary>
		IAssemblyCompilationInfo CompilationInfo { get; }

		/// <summary>
		/// Compiles the assembly.
		/// </summary>
		bool Compile(AssemblyCompilationType compilationType = AssemblyCompilationType.Default, bool compileOnlyNew = false);
		/// <summary>
		/// Executes the compiled assembly with specified parameters.
		/// </summary>
		object Execute(params object[] parameters);
		/// <summary>
		/// Executes the compiled assembly.
		/// </summary>
		object Execute();
		/// <summary>
		/// Invokes the specified action on the compiled assembly.
		/// </summary>
		AssemblyCompilerInvokeResult Invoke(AssemblyCompilerAction<TUnit> action, AssemblyCompilerInvokeParameters parameters = null);
	}

	/// <summary>
	/// Represents an assembly compiler that works in a separate application domain.
	/// </summary>
	public interface IAssemblyAppDomainCompiler<TUnit> : IAssemblyCompiler<TUnit>
	{
		/// <summary>
		/// Gets name of the compiler.
		/// </summary>
		string Name { get; }
		/// <summary>
		/// Gets application domain of the compiler.
		/// </summary>
		AppDomain AppDomain { get; }

		/// <summary>
		/// Sets application domain of the compiler.
		/// </summary>
		void SetAppDomain(AppDomain appDomain);
		/// <summary>
		/// Adds referenced assemblies to the compiler.
		/// </summary>
		void AddReferencedAssemblies(params string[] references);
	}

	/// <summary>
	/// Represents an assembly compiler marshaled by reference.
	/// </summary>
	public interface IAssemblyCompilerMarshalByRef<TUnit> : IAssemblyCompiler<TUnit>
	{
		/// <summary>
		/// Gets whether the compilation has errors.
		/// </summary>
		bool HasErrors { get; }
	}

	/// <summary>
	/// Represents information about an assembly compilation.
	/// </summary>
	public interface IAssemblyCompilationInfo
	{
		/// <summary>
		/// Gets whether the assembly is compiled.
		/// </summary>
		bool IsCompiled { get; }
		/// <summary>
		/// Gets errors of the compilation.
		/// </summary>
		CompilerErrorCollection Errors { get; }
		/// <summary>
		/// Gets output of the compilation.
		/// </summary>
		StringCollection Output { get; }
		/// <summary>
		/// Gets path of the compiled assembly.
		/// </summary>
		string OutputPath { get; }
	}
}
