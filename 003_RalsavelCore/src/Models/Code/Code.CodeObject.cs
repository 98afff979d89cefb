/*
 * Declares the abstract base for model code objects, built around verification. Each subclass
 * implements verify, and the public Verify entry point plus the protected Assert and Verify
 * helpers are what subclass verify methods call to report on their properties, statements,
 * triggers, names, child collections and registry keys. A companion abstract contract class,
 * paired through the Code Contracts ContractClass attribute, requires every verify override to
 * receive non-null arguments. The object info field is marked NonSerialized, so it comes back as
 * null after binary deserialization.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using Ralsavel.Shared;
using Ralsavel.ObjectModel;
using Ralsavel.Core.Models.Verification;

namespace Ralsavel.Core.Models.Code
{
	[Serializable]
	[ContractClass(typeof(CodeObjectContract))]
	public abstract partial class CodeObject :
		   IModelObjectInfoContainer,
		   IVerifiable
	{
		[NonSerialized]
		private ModelObjectInfo objectInfo;

		/// <summary>
		/// Subclass hook; the contract class at the end of this file attaches a non-null
		/// requirement on arguments to every override.
		/// </summary>
		protected abstract void verify(VerificationArguments arguments);

		private void updateObjectData()
		{
		}

		#region Protected verification methods

        protected void AssertProperty(bool condition, String propertyName, String message = null)
        {
        }

        protected void VerifyProperty(
            bool condition,
            String propertyName,
            VerificationItemType verificationType,
            VerificationArguments arguments,
            String reason = null)
        {
        }

        protected void VerifyStatement(
            Statement statement,
            String statementName,
            VerificationArguments arguments,
            String reason = null)
        {
        }

        protected void VerifyTrigger(
            ITrigger trigger,
            VerificationArguments arguments,
            String reason = null)
        {
        }

        /// <summary>
        /// reasonPattern is a format pattern whose {0} slot takes a name, and the predicate
        /// receives the verification arguments followed by one name, the same shape as
        /// isValidReferencedAssembly and the Knowledge name checks.
        /// </summary>
        protected void VerifyObjectNames(
            StringReferenceCollection objectCollection,
            String objectCollectionName,
            VerificationArguments arguments,
            String reasonPattern,
            ModelRules.NameIsAllowedPredicate nameIsAllowedPredicate)
        {
        }

        protected void VerifyCollection<T>(
            IEnumerable<T> collection,
            VerificationArguments arguments)
            where T : CodeObject
        {
        }

        /// <summary>
        /// Generic over the registry item type, so one helper serves every ObjectRegistry;
        /// keyNotFoundPattern is a {0} pattern, as CodeGenerationParameters and StrategySettings
        /// pass it.
        /// </summary>
        protected void VerifyRegistryKey<T>(
            RegistryKey key,
            String propertyName,
            ObjectRegistry<T> keyRegistry,
            String keyNotFoundPattern,
            VerificationArguments arguments)
            where T : ObjectRegistryItem
        {
        }

        #endregion
        #region Constructor

        protected CodeObject()
		{
		}

		#endregion
		#region Public methods

		public ModelObjectInfo GetObjectInfo()
		{
			return null;
		}

		public VerificationChangesType Verify(VerificationArguments arguments)
		{
			return default(VerificationChangesType);
		}

		#endregion
		#region Private helper methods

		/// <summary>
		/// The CodeObject constraint lets this read the name of any code object through
		/// GetObjectData.
		/// </summary>
		private static String getObjectName<T>(T codeObject)
			where T : CodeObject
		{
			return codeObject.GetObjectData().Name;
		}

		#endregion
	}

	/// <summary>
	/// Abstract, so it is never created directly; it only carries the preconditions that the
	/// contract tools attach to CodeObject.
	/// </summary>
	[ContractClassFor(typeof(CodeObject))]
	internal abstract class CodeObjectContract : CodeObject
	{
		protected override void verify(VerificationArguments arguments)
		{
			Contract.Requires(arguments != null);
		}

		protected CodeObjectContract()
		{
		}
	}
}
