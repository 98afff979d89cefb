/*
 * Defines a compiler over units of type TUnit that compiles them into an assembly, executes the
 * result, or invokes a caller-supplied action. Outcomes are exposed through CompilationInfo.
 */
namespace Ralsavel.Core.Compilers
{
    public interface IAssemblyCompiler<TUnit>
    {
        AssemblyCompilationType CompilationType { get; }
        AssemblyCompilerParameters<TUnit> Parameters { get; }
        IAssemblyCompilationInfo CompilationInfo { get; }
        /// <summary>
        /// Both parameters are optional, so a bare Compile() call uses the Default compilation type
        /// with compileOnlyNew set to false.
        /// </summary>
        bool Compile(AssemblyCompilationType compilationType = AssemblyCompilationType.Default, bool compileOnlyNew = false);
        object Execute(params object[] parameters);
        object Execute();
        AssemblyCompilerInvokeResult Invoke(AssemblyCompilerAction<TUnit> action, AssemblyCompilerInvokeParameters parameters = null);
    }
}
