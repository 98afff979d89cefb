/*
 * An empty marker attribute that may only be applied to an assembly.
 */
namespace System.Diagnostics.Contracts
{
    [AttributeUsage(AttributeTargets.Assembly)]
    internal sealed class ContractDeclarativeAssemblyAttribute : Attribute
    {
    }
}
