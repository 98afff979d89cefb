/*
 * Adds a HasErrors flag to the generic compiler contract.
 */
namespace Ralsavel.Core.Compilers
{
    public interface IAssemblyCompilerMarshalByRef<TUnit> : IAssemblyCompiler<TUnit>
    {
        bool HasErrors { get; }
    }
}
