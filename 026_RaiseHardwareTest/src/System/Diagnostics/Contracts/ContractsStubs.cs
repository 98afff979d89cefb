/*
 * Supplies an assembly attribute and a Contract class under the System.Diagnostics.Contracts
 * namespace, so that contract calls written against that namespace compile here.
 */
namespace System.Diagnostics.Contracts {
// Stubs for System.Diagnostics.Contracts in .NET4

    [
        AttributeUsage(AttributeTargets.Assembly)
    ]
    internal sealed class ContractDeclarativeAssemblyAttribute : Attribute {
        public ContractDeclarativeAssemblyAttribute() {}
    }
    
    internal sealed class Contract {
        /// <summary>
        /// Each of these bodies is empty: the caller evaluates the arguments, but a false condition
        /// is never tested and throws nothing, and that includes the generic TException overload.
        /// </summary>
        public static void Requires(bool condition, String userSuppliedString, String sourceText) {}
        public static void Invariant(bool condition, String userSuppliedString, String sourceText) {}
        public static void Ensures(bool condition, String userSuppliedString, String sourceText) {}
        
        public static void  Requires<TException>(bool condition, String userSuppliedString, String sourceText) {}
    }
}
