/*
 * Values assigned to a variable together with a type and a confidence factor. VariableCustomValue
 * exposes GetVariableType, GetValue and GetConfidenceFactor, which forward to protected hooks,
 * with full precision as the default confidence. VariableConfidenceValue stores the type, a value
 * checked by that type and required to be non-null, and a confidence factor passed through
 * Knowledge.GetValidConfidenceFactor, and answers the hooks from those stored fields.
 */
using System;

using Ralsavel.Shell.Inference;
using Ralsavel.Shell.GlobalContext;

namespace Ralsavel.Shell
{
    public abstract class VariableCustomValue
    {
        protected abstract VariableType getVariableType();

        public VariableType GetVariableType()
        {
            return getVariableType();
        }

        protected VariableCustomValue()
        {
        }

        protected abstract object getValue();

        public object GetValue()
        {
            return getValue();
        }

        /// <summary>
        /// The default confidence comes from the global context's full-precision factor. Subclasses
        /// that store their own factor override this.
        /// </summary>
        protected virtual ConfidenceFactor getConfidenceFactor()
        {
            return ConfidenceFactorGlobalContext.FullPrecisionFactor;
        }

        public ConfidenceFactor GetConfidenceFactor()
        {
            return getConfidenceFactor();
        }
    }

    public abstract class VariableConfidenceValue
        : VariableCustomValue
    {
        #region Property Value

        private object value;
        public object Value
        {
            get
            {
                return value;
            }
            set
            {
                // Null is rejected for every assignment, including ones made after construction.
                if (ReferenceEquals(value, null))
                    throw new ArgumentNullException("VariableConfidenceValue.Value");
                this.value = value;
            }
        }

        #endregion
        
        #region Property ConfidenceFactor

        private ConfidenceFactor confidenceFactor;        
        public ConfidenceFactor ConfidenceFactor
        {
            get { return confidenceFactor; }
            // Every assignment, including the one in the constructor, is normalised by
            // Knowledge.GetValidConfidenceFactor before it is stored.
            set { confidenceFactor = Knowledge.GetValidConfidenceFactor(value); }
        }

        #endregion

        public VariableType VariableType { get; private set; } 

        protected VariableConfidenceValue(VariableType variableType, object value, ConfidenceFactor confidenceFactor)
        {
            if (ReferenceEquals(variableType, null))
                throw new ArgumentNullException("variableType");
            VariableType = variableType;
            // VariableType is assigned first. The checked result of GetCheckedObject, not the raw
            // argument, is what gets stored, and the Value setter then rejects null.
            Value = variableType.GetCheckedObject(value);
            ConfidenceFactor = confidenceFactor;
        }

        /// <summary>
        /// Uses full precision when no confidence factor is given.
        /// </summary>
        protected VariableConfidenceValue(VariableType variableType, object value)
            : this(variableType, value, ConfidenceFactorGlobalContext.FullPrecisionFactor)
        {
        }

        protected override object getValue()
        {
            return Value;
        }

        protected override ConfidenceFactor getConfidenceFactor()
        {
            return ConfidenceFactor;
        }

        protected override VariableType getVariableType()
        {
            return VariableType;
        }
    }
}
