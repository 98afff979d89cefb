/*
 * Declares an assembly-level attribute with no members, internal to this assembly, in the
 * System.Diagnostics.Contracts namespace.
 */
using System;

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
