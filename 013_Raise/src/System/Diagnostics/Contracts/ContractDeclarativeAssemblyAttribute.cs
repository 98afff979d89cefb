namespace System.Diagnostics.Contracts
{
    using System;

    /// <summary>
    /// Enables assembly declaration.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    internal sealed class ContractDeclarativeAssemblyAttribute : Attribute
    {
        /// <summary>
        /// Instantiates a new instance of <see cref="ContractDeclarativeAssemblyAttribute" /> attribute.
        /// </summary>
        public ContractDeclarativeAssemblyAttribute() { }
    }
}
