namespace System.Diagnostics.Contracts
{
    [AttributeUsage(AttributeTargets.Assembly)]
    sealed internal class ContractDeclarativeAssemblyAttribute : Attribute
    {
        public ContractDeclarativeAssemblyAttribute() { }
    }
}

#if !WCF_Client && !Silverlight && !WPF

namespace System.Diagnostics.Contracts
{
    sealed internal class Contract
    {
        public static void Requires(bool condition, string userSuppliedString, string sourceText)
        {

        }
    }
}

#endif
