/*
 * Declares the Environment class of the Code model as a serializable CodeObject that is also a
 * model container extension and a verifiable root. Each public property is tagged with
 * ModelProperty under its own name, and every getter returns a private field. Setters, the named
 * constructor, Rename and Remove state their preconditions through Code Contracts. Depending on
 * the member, these check the value against NameIsValid, RegistryKey.IsValid or the shell restart
 * rules, or require a non-null knowledge base.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using System.Diagnostics.Contracts;
using Ralsavel.Shared.Rules;
using Ralsavel.Core.Models.Registry;
using Ralsavel.Core.Models.Verification;
using Ralsavel.ObjectModel;

namespace Ralsavel.Core.Models.Code
{
    [Serializable()]
    [ModelClass("Code", "Environment", NameProperty = EnvironmentInfo.NameProperty)]
    public class EnvironmentInfo : CodeObject, IModelContainerExtension, IVerifiableRoot
    {
        public const string NameProperty = "Name";

        public const string DefaultName = "Default";


        private bool useSingleThreading;
        private string name;
        private RegistryKey console;
        private RegistryKey inferenceUnit;
        private int maxRestartCount;
        private Shared.HistoryMode historyMode;

        [ModelProperty(Name = "UseSingleThreading")]
        public bool UseSingleThreading { get { return useSingleThreading; } set { } }
        [ModelProperty(Name = "Name")]
        public string Name { get { return name; }
            // The precondition uses the same NameIsValid check as the named constructor, so a name
            // rejected there is rejected here too.
            set { Contract.Requires(NameIsValid(value)); } }

        [ModelProperty(Name = "Console")]
        public RegistryKey Console { get { return console; }
            // A key that fails IsValid violates the setter's precondition; InferenceUnit below
            // uses the same rule.
            set { Contract.Requires(value.IsValid()); } }
        [ModelProperty(Name = "InferenceUnit")]
        public RegistryKey InferenceUnit { get { return inferenceUnit; }
            set { Contract.Requires(value.IsValid()); } }
        [ModelProperty(Name = "MaxRestartCount")]
        public int MaxRestartCount { get { return maxRestartCount; }
            // The allowed range of restart counts comes from the shared
            // ShellRestartParametersRules.MaxCountIsValid check, not from this class.
            set { Contract.Requires(
                ShellRestartParametersRules.MaxCountIsValid(value)); } }
        [ModelProperty(Name = "HistoryMode")]
        public Shared.HistoryMode HistoryMode { get { return historyMode; } set { } }

        public EnvironmentInfo()
            : base()
        {
        }
        public EnvironmentInfo(string name)
            : this()
        {
            // The generic Contract.Requires form is used, so with contract checking on, an invalid
            // name raises ArgumentException rather than a general contract failure.
            Contract.Requires<ArgumentException>(NameIsValid(name));
        }


        public void Rename(string newName, KnowledgeBase knowledgeBase)
        {
            // A null knowledge base raises ArgumentNullException under contract checking; Remove
            // below keeps the same rule.
            Contract.Requires<ArgumentNullException>(knowledgeBase != null);
        }
        public void Remove(KnowledgeBase knowledgeBase)
        {
            Contract.Requires<ArgumentNullException>(knowledgeBase != null);
        }
        private ICollection<EnvironmentInfo> getParentCollectionAndCheckKnowledgeBase(KnowledgeBase knowledgeBase)
        {
            // This private helper uses the non-generic Requires, so a null knowledge base is
            // reported as a contract failure rather than ArgumentNullException.
            Contract.Requires(knowledgeBase != null);

            return null;
        }

        protected override void verify(VerificationArguments arguments)
        {
        }

        #region IVerifiableRoot Members

        public VerificationResults Verify()
        {
            return null;
        }

        #endregion

        public static EnvironmentInfo CreateDefault()
        {
            return null;
        }

        /// <summary>
        /// Marked Pure so Code Contracts allows calling it inside the name and constructor
        /// preconditions.
        /// </summary>
        [Pure]
        public static bool NameIsValid(string name)
        {
            return false;
        }
    }
}
