namespace System.Diagnostics.Contracts
{
    /// <summary>
    /// Indicates that the current assembly declares contract on some type's public interface.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    sealed class ContractDeclarativeAssemblyAttribute : Attribute
    {
        #region Development

        #region Costructors

        /// <summary>
        /// Carries no data; applying it at assembly level is what marks the assembly.
        /// </summary>
        public ContractDeclarativeAssemblyAttribute()
            : base()
        {
        }

        #endregion

        #endregion
    }
}
