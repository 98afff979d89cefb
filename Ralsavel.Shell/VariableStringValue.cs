/*
 * String variable value: a VariableConfidenceValue whose type is the "String" variable type of the
 * current context. It exposes a string-typed Value and an implicit conversion from string at full
 * precision.
 */
using System;

using Ralsavel.Shell.Inference;
using Ralsavel.Shell.GlobalContext;

namespace Ralsavel.Shell
{
    public sealed class VariableStringValue : VariableConfidenceValue
    {
        /// <summary>
        /// Hides the base Value with a string-typed one. The setter forwards to the base, which
        /// rejects null. Code holding a VariableConfidenceValue reference still sees the
        /// object-typed base property.
        /// </summary>
        public new string Value
        {
            get { return (string)base.Value; }
            set { base.Value = value; }
        }

        public static implicit operator VariableStringValue(string value)
        {
            return new VariableStringValue(value);
        }

        /// <summary>
        /// The "String" type is looked up in VariableTypeGlobalCollection.CurrentContext at
        /// construction, so the current context at that moment decides the type.
        /// </summary>
        public VariableStringValue(string value, ConfidenceFactor confidenceFactor)
            : base(VariableTypeGlobalCollection.CurrentContext["String"], value, confidenceFactor)
        {
        }

        public VariableStringValue(string value)
            : this(value, ConfidenceFactorGlobalContext.FullPrecisionFactor)
        {
        }
    }
}
