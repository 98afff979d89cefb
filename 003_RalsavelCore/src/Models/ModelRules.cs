/*
 * Static entry points for model verification and traversal: checking a property condition, a
 * statement, a trigger, object names, a registry key and a collection of verifiable items, running
 * a VerifyAction, enumerating child objects through a ModelObjectFilter, and pure string
 * predicates for property values. Each check takes a VerificationArguments together with
 * ModelObjectData for the object being checked. Most members state preconditions with
 * Contract.Requires, while Verify, GetChildren, GetNestedChildren and FilterPassed test null
 * arguments with explicit throws.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Ralsavel.Core.Collections;
using Ralsavel.Core.Collections.Generic;
using Ralsavel.Core.Globalization;
using Ralsavel.ObjectModel;
using System.Diagnostics.Contracts;
using Ralsavel.Core.Models.Verification;

namespace Ralsavel.Core.Models
{
    public static class ModelRules
    {

        /// <summary>
        /// Both values are const, so they are copied into any assembly that reads them, and a
        /// change reaches such an assembly only when it is recompiled.
        /// </summary>
        public const string DefaultPropertyString = "";
        public const bool AlwaysCondition = false;

        /// <summary>
        /// Decides for one name whether it is acceptable in the current verification;
        /// VerifyObjectNames takes one and requires it to be non-null.
        /// </summary>
        public delegate bool NameIsAllowedPredicate(VerificationArguments arguments, string objectName);
        /// <summary>
        /// Callback that receives a VerificationArguments to work on; both Verify overloads reject
        /// a null action with ArgumentNullException.
        /// </summary>
        public delegate void VerifyAction(VerificationArguments arguments);



        /// <summary>
        /// ContractVerification(false) removes this member from the static contract checker; only
        /// parameterName is constrained, so a null patternString passes the precondition.
        /// </summary>
        [ContractVerification(false)]
        private static void checkPatternString(string patternString, string parameterName)
        {
            Contract.Requires(parameterName != null);
        }





        #region VerifyProperty


        /// <summary>
        /// Contract.Requires is conditional on the CONTRACTS_FULL symbol, so these preconditions
        /// are enforced only in builds processed by the contracts rewriter. The condition,
        /// itemType, objectData and reason carry no precondition, and reason defaults to null.
        /// </summary>
        [ContractVerification(false)]
        public static void VerifyProperty(bool condition,
                                          string propertyName,
                                          VerificationItemType itemType,
                                          VerificationArguments arguments,
                                          ModelObjectData objectData,
                                          string reason = null)
        {
            Contract.Requires(!string.IsNullOrWhiteSpace(propertyName));
            Contract.Requires(arguments != null);
        }




        #endregion


        #region VerifyStatement


        /// <summary>
        /// The result is nullable, so a caller has to treat the absence of an item type as a
        /// possible outcome for a given changes type.
        /// </summary>
        [ContractVerification(false)]
        public static VerificationItemType? GetVerificationItemType(VerificationChangesType changesType)
        {
            return default(VerificationItemType?);
        }




        /// <summary>
        /// Requires a non-blank statementName and non-null arguments; the statement itself has no
        /// precondition, so a null statement is not rejected by the contract.
        /// </summary>
        [ContractVerification(false)]
        public static void VerifyStatement(IVerifiable statement,
                                           string statementName,
                                           VerificationArguments arguments,
                                           ModelObjectData objectData,
                                           string reason = null)
        {
            Contract.Requires(!string.IsNullOrWhiteSpace(statementName));
            Contract.Requires(arguments != null);
        }





        #endregion


        #region VerifyTrigger


        /// <summary>
        /// Only arguments is constrained; trigger, objectData and reason may be null as far as the
        /// preconditions go.
        /// </summary>
        [ContractVerification(false)]
        public static void VerifyTrigger(IVerifiable trigger,
                                         VerificationArguments arguments,
                                         ModelObjectData objectData,
                                         string reason = null)
        {
            Contract.Requires(arguments != null);
        }




        #endregion


        #region VerifyObjectNames


        /// <summary>
        /// The names collection and reasonPattern carry no precondition; the collection's display
        /// name must be non-blank, and arguments and the name predicate non-null.
        /// </summary>
        [ContractVerification(false)]
        public static void VerifyObjectNames(IEnumerable<string> objectCollection,
                                             string objectCollectionName,
                                             VerificationArguments arguments,
                                             ModelObjectData objectData,
                                             string reasonPattern,
                                             NameIsAllowedPredicate nameIsAllowedPredicate)
        {
            Contract.Requires(!string.IsNullOrWhiteSpace(objectCollectionName));
            Contract.Requires(arguments != null);
            Contract.Requires(nameIsAllowedPredicate != null);
        }





        #endregion


        #region VerifyRegistryKey


        /// <summary>
        /// The constraint limits keyRegistry to registries of ObjectRegistryItem types; the single
        /// precondition is a non-null keyRegistry.
        /// </summary>
        [ContractVerification(false)]
        public static void VerifyRegistryKey<T>(RegistryKey key,
                                                string propertyName,
                                                ObjectRegistry<T> keyRegistry,
                                                string keyNotFoundPattern,
                                                VerificationArguments arguments,
                                                ModelObjectData objectData)
            where T : ObjectRegistryItem
        {
            Contract.Requires(keyRegistry != null);
        }





        #endregion


        #region Verify


        /// <summary>
        /// These checks are ordinary throws, so unlike Contract.Requires they run in every build;
        /// arguments is tested before verifyAction, so when both are null the exception names
        /// arguments.
        /// </summary>
        [ContractVerification(true)]
        public static VerificationChangesType Verify(VerificationArguments arguments,
                                                     VerifyAction verifyAction)
        {
            if (arguments == null)
                throw new ArgumentNullException("arguments");
            if (verifyAction == null)
                throw new ArgumentNullException("verifyAction");
            return default(VerificationChangesType);
        }



        /// <summary>
        /// Same null rules as the overload above, but this one starts from an IVerifiableRoot and
        /// returns VerificationResults.
        /// </summary>
        [ContractVerification(true)]
        public static VerificationResults Verify(IVerifiableRoot verifiableRoot,
                                                 VerifyAction verifyAction)
        {
            if (verifiableRoot == null)
                throw new ArgumentNullException("verifiableRoot");
            if (verifyAction == null)
                throw new ArgumentNullException("verifyAction");
            return default(VerificationResults);
        }



        #endregion


        #region VerifyCollection


        /// <summary>
        /// Items must implement IVerifiable; the collection itself may be null under the
        /// preconditions, whereas nameExtractorFunc, arguments and innerVerifiableObject are
        /// required.
        /// </summary>
        [ContractVerification(false)]
        public static void VerifyCollection<T>(IEnumerable<T> collection,
                                               Func<T, string> nameExtractorFunc,
                                               VerificationArguments arguments,
                                               ModelObjectData objectData,
                                               IVerifiable innerVerifiableObject)
            where T : IVerifiable
        {
            Contract.Requires(arguments != null);
            Contract.Requires(nameExtractorFunc != null);
            Contract.Requires(innerVerifiableObject != null);
        }


        [ContractVerification(false)]
        private static void verifyCollectionItem<T>(T item,
                                                    VerificationArguments arguments,
                                                    ModelObjectData objectData,
                                                    IVerifiable innerVerifiableObject)
            where T : IVerifiable
        {
            Contract.Requires(arguments != null);
            Contract.Requires(innerVerifiableObject != null);
        }


        /// <summary>
        /// Requires allNames and arguments but not repeatingName.
        /// </summary>
        [ContractVerification(false)]
        private static void verifyCollectionRepeatingName(string repeatingName,
                                                          IEnumerable<string> allNames,
                                                          VerificationArguments arguments,
                                                          ModelObjectData objectData)
        {
            Contract.Requires(allNames != null);
            Contract.Requires(arguments != null);
        }




        #endregion


        #region GetChildren


        /// <summary>
        /// Only instance is checked; a null objectFilter passes through to the body.
        /// </summary>
        [ContractVerification(true)]
        public static IEnumerable<object> GetChildren(object instance,
                                                      ModelObjectFilter objectFilter)
        {
            if (instance == null)
                throw new ArgumentNullException("instance");
            return default(IEnumerable<object>);
        }




        #endregion


        #region Validate


        /// <summary>
        /// [Pure] declares that the method has no visible side effects, which Code Contracts
        /// require of any method called inside a contract; keep these predicates free of state
        /// changes.
        /// </summary>
        [ContractVerification(false)]
        [Pure]
        public static bool PropertyIsValidNotEmptyString(string propertyValue)
        {
            return default(bool);
        }




        [ContractVerification(false)]
        [Pure]
        public static bool PropertyIsValidNotWhitespaceString(string propertyValue)
        {
            return default(bool);
        }




        [ContractVerification(false)]
        [Pure]
        public static bool PropertyIsValidReferencedAssembly(string assemblyName)
        {
            return default(bool);
        }




        #endregion


        #region AssertProperty


        /// <summary>
        /// Preconditions need non-blank className and propertyName; condition and message are
        /// unconstrained, and message defaults to null.
        /// </summary>
        [ContractVerification(false)]
        public static void AssertProperty(bool condition,
                                           string propertyName,
                                           string className,
                                           string message = null)
        {
            Contract.Requires(!string.IsNullOrWhiteSpace(className));
            Contract.Requires(!string.IsNullOrWhiteSpace(propertyName));
        }




        #endregion


        #region GetNestedChildren


        [ContractVerification(true)]
        public static IEnumerable<object> GetNestedChildren(object instance,
                                                             ModelObjectFilter objectFilter)
        {
            if (instance == null)
                throw new ArgumentNullException("instance");
            return default(IEnumerable<object>);
        }




        #endregion


        #region FilterPassed


        /// <summary>
        /// ReferenceEquals tests for null without consulting any equality operator; as with
        /// GetChildren, objectFilter is not checked.
        /// </summary>
        [ContractVerification(true)]
        public static bool FilterPassed(object instance, ModelObjectFilter objectFilter)
        {
            if (object.ReferenceEquals(instance, null))
                throw new ArgumentNullException("!(object.ReferenceEquals(instance, null))");
            return default(bool);
        }




        #endregion


    }
}
