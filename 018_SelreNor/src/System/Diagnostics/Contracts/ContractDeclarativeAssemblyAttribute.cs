/*
 * Assembly-level marker attribute, carrying no data, placed in the contracts namespace.
 */
namespace System.Diagnostics.Contracts {
	[AttributeUsage(AttributeTargets.Assembly)]
	sealed class ContractDeclarativeAssemblyAttribute : Attribute {
		public ContractDeclarativeAssemblyAttribute() {}
	}
}
