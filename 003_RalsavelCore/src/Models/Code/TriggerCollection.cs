using System;
using System.Diagnostics.Contracts;
using Ralsavel.Core.Models.Standards;
using Ralsavel.Core.Models.Verification;

namespace Ralsavel.Core.Models.Code
{
	/// <summary>
	/// Represents a collection of triggers that can be used for generating the effect of specified
	/// object and types.
	/// </summary>
	[Serializable]
	[ModelClass("Code", "TriggerCollection", NameProperty = "Type")]
	public sealed class TriggerCollection : CodeObjectCollection<ITrigger>, IModelObjectInfoContainer, IModelContainerExtension, ITrigger, IVerifiable
	{
		/// <summary>
		/// This is a private hook for refreshing object data; it does nothing here.
		/// </summary>
		private void updateObjectData()
		{
		}

		private ModelObjectData getObjectData()
		{
			// This requires object information to be present before object data is built from it.
			Contract.Requires(this.objectInfo != null);
			return default;
		}

		private void verifyProperty(bool condition, string propertyName, VerificationItemType itemType,
		VerificationArguments arguments, string reason = null)
		{
		}

		private void verify(VerificationArguments arguments)
		{
		}

		/// <summary>
		/// Gets the object information of this trigger collection.
		/// </summary>
		/// <returns>An instance of the <see cref="ModelObjectInfo"/> that represents the object information of
		/// this trigger collection.</returns>
		public ModelObjectInfo GetObjectInfo()
		{
			return default;
		}

		/// <summary>
		/// This is implemented explicitly, so verification is only reachable through an IVerifiable
		/// reference and not through the public surface of the collection.
		/// </summary>
		VerificationChangesType IVerifiable.Verify(VerificationArguments arguments)
		{
			return default;
		}
	}
}
