using System.Diagnostics.Contracts;

namespace Ralsavel.Core.Models.Verification
{
	/// <summary>
	/// Represents an object that can be verified.
	/// </summary>
	[ContractClass(typeof(IVerifiableContract))]
	public interface IVerifiable
	{
		/// <summary>
		/// Verifies the object with specified arguments.
		/// </summary>
		VerificationChangesType Verify(VerificationArguments arguments);
	}

	/// <summary>
	/// Represents a root object of verification.
	/// </summary>
	[ContractClass(typeof(IVerifiableRootContract))]
	public interface IVerifiableRoot : IVerifiable
	{
		/// <summary>
		/// Verifies the object and returns results of the verification.
		/// </summary>
		VerificationResults Verify();
	}

	/// <summary>
	/// Represents a filter of verification information.
	/// </summary>
	public interface IVerificationFilter : IVerificationFilterItem
	{
		/// <summary>
		/// Gets whether the filter is empty.
		/// </summary>
		bool IsEmpty { get; }
	}

	/// <summary>
	/// Represents an item of verification filter.
	/// </summary>
	public interface IVerificationFilterItem
	{
		/// <summary>
		/// Gets whether the specified item passes the filter.
		/// </summary>
		bool Filter(VerificationInfoItem item);
	}

	/// <summary>
	/// Specifies type of changes found by verification.
	/// </summary>
	public enum VerificationChangesType
	{
		/// <summary>
		/// NoChanges is 0, so a default value reports no changes.
		/// </summary>
		NoChanges = 0,
		/// <summary>
		/// CriticalChanges is 1 and NonCriticalChanges is 2, so numeric order does not follow
		/// severity.
		/// </summary>
		CriticalChanges = 1,
		NonCriticalChanges = 2,
	}

	/// <summary>
	/// Specifies type of a verification item.
	/// </summary>
	public enum VerificationItemType
	{
		/// <summary>
		/// Error is 0, the default value.
		/// </summary>
		Error = 0,
		Warning = 1,
	}
}
