/*
 * Declares an empty, argument-free attribute that can only be applied to an assembly.
 */
using System;

namespace System.Diagnostics.Contracts
{
    [AttributeUsage(AttributeTargets.Assembly)]
    internal sealed class ContractDeclarativeAssemblyAttribute : System.Attribute
    {
        public ContractDeclarativeAssemblyAttribute()
        {
        }
    }
}
