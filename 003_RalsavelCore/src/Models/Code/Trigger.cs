/*
 * Declares the sealed Trigger class of the Code model, a CodeObject and ITrigger whose model name
 * comes from its Type property, plus a TriggerExtensions helper. Type, TargetName and
 * ExpectedResult are plain auto-properties. The private assertion helpers state which verification
 * inputs must be present.
 */
using System;
using System.Collections.Generic;

using System.Diagnostics.Contracts;
using Ralsavel.Shared.Rules;
using Ralsavel.Core.Models.Verification;

namespace Ralsavel.Core.Models.Code
{
    [Serializable()]
    [ModelClass("Code", "Trigger", NameProperty = "Type")]
    public sealed class Trigger : CodeObject, ITrigger
    {
        /// <summary>
        /// The constant matches the NameProperty given in the ModelClass attribute, so the Type
        /// property, not a name, identifies a trigger.
        /// </summary>
        public const string NameProperty = "Type";


        /// <summary>
        /// The target name and its description must hold non-whitespace text, and the check
        /// callback, which takes a RuleSet and a name, must not be null.
        /// </summary>
        private void assertTriggerTargetExists(string targetObjectName, string targetNameDescription,
            Func<RuleSet, string, bool> assertCondition, VerificationArguments arguments)
        {
            Contract.Requires(!String.IsNullOrWhiteSpace(targetObjectName));
            Contract.Requires(!String.IsNullOrWhiteSpace(targetNameDescription));

            Contract.Requires(assertCondition != null);

            Contract.Requires(arguments != null);
        }
        private void assertTargetNameIsNull(VerificationArguments arguments)
        {
            Contract.Requires(arguments != null);
        }

        [ModelProperty(Name = "Type")]
        public TriggerType Type { get; set; }
        [ModelProperty(Name = "TargetName")]
        public string TargetName { get; set; }

        public Trigger() : base() { }

        protected override void verify(VerificationArguments arguments)
        {
        }

        public bool ExpectedResult { get; set; }
    }

    public static partial class TriggerExtensions
    {
        /// <summary>
        /// Passes T straight through to GetNestedTriggers on the given trigger.
        /// </summary>
        private static IEnumerable<T> getTypedItems<T>(ITrigger triggerItem) where T : ITrigger
        {
            return triggerItem.GetNestedTriggers<T>();
        }
    }
}
