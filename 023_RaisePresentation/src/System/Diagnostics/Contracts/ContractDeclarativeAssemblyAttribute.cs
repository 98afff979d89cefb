/*
 * Declares an empty marker attribute, with no members, that may only be applied to an assembly.
 */
using System.Diagnostics.Contracts;

namespace System.Diagnostics.Contracts
{
    [AttributeUsage(AttributeTargets.Assembly)]
    internal sealed class ContractDeclarativeAssemblyAttribute : Attribute
    {
    }
}
