/*
 * Declares a parameterless marker attribute that can only be applied to an assembly.
 */
using System;
using System.Reflection;

namespace System.Diagnostics.Contracts {
    [AttributeUsage(AttributeTargets.Assembly)]
    sealed class ContractDeclarativeAssemblyAttribute : Attribute {
        public ContractDeclarativeAssemblyAttribute() {}
    }
}
