/*
 * Reports the result of a compilation: the compiled flag, CodeDom compiler errors, compiler output
 * lines and the output path.
 */
using System.CodeDom.Compiler;
using System.Collections.Specialized;

namespace Ralsavel.Core.Compilers
{
    public interface IAssemblyCompilationInfo
    {
        bool IsCompiled { get; }
        CompilerErrorCollection Errors { get; }
        StringCollection Output { get; }
        string OutputPath { get; }
    }
}
