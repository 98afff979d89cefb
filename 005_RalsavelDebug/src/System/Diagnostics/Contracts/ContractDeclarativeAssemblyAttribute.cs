/*
 * Memberless marker attribute that may only be applied at assembly level.
 */
namespace System.Diagnostics.Contracts
{
	[AttributeUsage(AttributeTargets.Assembly)]
	sealed class ContractDeclarativeAssemblyAttribute : Attribute
	{
	}
}
