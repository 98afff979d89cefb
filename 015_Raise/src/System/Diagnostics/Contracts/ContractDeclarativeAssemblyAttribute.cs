/*
 * An attribute with no members that can be applied only to assemblies.
 */
namespace System.Diagnostics.Contracts
{
    [AttributeUsage(AttributeTargets.Assembly)]
    internal sealed class ContractDeclarativeAssemblyAttribute : Attribute
    {
        public ContractDeclarativeAssemblyAttribute()
        {
        }
    }
}
