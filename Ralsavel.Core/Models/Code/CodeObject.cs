/*
 * Base for model objects that check themselves. Each subclass supplies verify, and the public
 * Verify and VerifyAsRoot first refresh the object's cached model data, then hand verify to
 * ModelRules. The protected helpers forward a condition or sub-object, together with this object's
 * data or class name, to the matching ModelRules check, so subclasses call them from inside
 * verify. The ModelObjectInfo is built on first request and is excluded from serialization, so
 * after deserialization it is rebuilt on next access.
 */
using System;
using System.Collections.Generic;
using Ralsavel.Core.Models.Verification;
using Ralsavel.ObjectModel;

namespace Ralsavel.Core.Models.Code
{
    [Serializable]
    public abstract class CodeObject : IModelObjectInfoContainer, IVerifiable
    {
        /// <summary>
        /// Created lazily by GetObjectInfo; after deserialization this is null until the next
        /// request.
        /// </summary>
        [NonSerialized]
        ModelObjectInfo objectInfo;

        /// <summary>
        /// Subclasses report their checks here through the Verify helpers; ModelRules calls it from
        /// Verify or VerifyAsRoot with the arguments passed along.
        /// </summary>
        protected abstract void verify(VerificationArguments arguments);

        /// <summary>
        /// Both verification entry points call this before verifying, so the data handed to
        /// ModelRules is refreshed first.
        /// </summary>
        private void updateObjectData()
        {
            GetObjectInfo().UpdateData();
        }
        /// <summary>
        /// Meant for property setters, where there is no verification context, so only the class
        /// name is passed rather than the object data and arguments.
        /// </summary>
        protected void AssertProperty(bool condition, string propertyName, string message = null)
        {
            ModelRules.AssertProperty(condition, propertyName, GetClassName(), message);
        }
        protected void VerifyProperty(bool condition, string propertyName, VerificationItemType verificationType, VerificationArguments arguments, string reason = null)
        {
            ModelRules.VerifyProperty(condition, propertyName, verificationType, arguments, GetObjectData(), reason);
        }
        protected void VerifyStatement(Statement statement, string statementName, VerificationArguments arguments, string reason = null)
        {
            ModelRules.VerifyStatement(statement, statementName, arguments, GetObjectData(), reason);
        }
        protected void VerifyTrigger(ITrigger trigger, VerificationArguments arguments, string reason = null)
        {
            ModelRules.VerifyTrigger(trigger, arguments, GetObjectData(), reason);
        }
        protected void VerifyObjectNames(
            StringReferenceCollection objectCollection,
            string objectCollectionName,
            VerificationArguments arguments,
            string reasonPattern, ModelRules.NameIsAllowedPredicate nameIsAllowedPredicate)
        {
            ModelRules.VerifyObjectNames(objectCollection, objectCollectionName, arguments, GetObjectData(), reasonPattern, nameIsAllowedPredicate);
        }
        /// <summary>
        /// Each item in the collection is labelled by the Name in its own object data, and this
        /// object is passed as the parent of the items.
        /// </summary>
        protected void VerifyCollection<T>(IEnumerable<T> collection, VerificationArguments arguments) where T : CodeObject
        {
            IVerifiable parent = this;
            ModelRules.VerifyCollection<T>(collection, (T codeObject) =>
            {
                return codeObject.GetObjectData().Name;
            }, arguments, GetObjectData(), parent);
        }
        protected void VerifyRegistryKey<T>(RegistryKey key, string propertyName, ObjectRegistry<T> keyRegistry,
            string keyNotFoundPattern, VerificationArguments arguments) where T : ObjectRegistryItem
        {
            ModelRules.VerifyRegistryKey<T>(key, propertyName, keyRegistry, keyNotFoundPattern, arguments, GetObjectData());
        }

        protected string GetClassName()
        {
            return ModelRules.GetClassName(this);
        }

        protected ModelObjectData GetObjectData()
        {
            return GetObjectInfo().Data;
        }

        /// <summary>
        /// Returns this object when it is itself a RuleSet, otherwise the verification root cast to
        /// RuleSet. Objects inside a rule set therefore must be verified from a RuleSet root; any
        /// other non-null root makes the cast throw InvalidCastException.
        /// </summary>
        protected RuleSet GetRuleSet(VerificationArguments arguments)
        {
            if (arguments == null)
            {
                throw new ArgumentNullException("arguments");
            }
            
            return (this is RuleSet) ? (RuleSet)this : (RuleSet)arguments.VerifiableRoot;
        }
        /// <summary>
        /// The cast requires this object to implement IVerifiableRoot, so only root classes can
        /// call this.
        /// </summary>
        protected VerificationResults VerifyAsRoot()
        {
            updateObjectData();
            return ModelRules.Verify((IVerifiableRoot)this, verify);
        }
        public ModelObjectInfo GetObjectInfo()
        {
            if (objectInfo == null)
            {
                objectInfo = new ModelObjectInfo(this);
            }

            return objectInfo;
        }
        public VerificationChangesType Verify(VerificationArguments arguments)
        {
            updateObjectData();
            return ModelRules.Verify(arguments, verify);
        }
    }
}
