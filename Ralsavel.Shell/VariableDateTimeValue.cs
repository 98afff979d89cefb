/*
 * Wraps a DateTime as a variable value with a confidence factor. Its type is looked up under
 * "DateTime" in the current global variable type context.
 */
using System;
using Ralsavel.ObjectModel;

namespace Ralsavel.Shell
{
	public class VariableDateTimeValue : VariableConfidenceValue
	{
		public new DateTime Value
		{
			get { return ((DateTime)base.Value); }
			set { base.Value = value; }
		}

        /// <summary>
        /// A bare DateTime converts implicitly and gets the full precision confidence factor.
        /// </summary>
        public static implicit operator VariableDateTimeValue(DateTime value)
        {
            return new VariableDateTimeValue(value);
        }

		public VariableDateTimeValue(DateTime value, ConfidenceFactor confidenceFactor)
			: base(GlobalThreadSafeContext<VariableTypeCollection, GlobalContext.VariableTypeGlobalCollection>.CurrentContext["DateTime"], value, confidenceFactor)
		{}

		public VariableDateTimeValue(DateTime value)
			: this(value, GlobalContext.ConfidenceFactorGlobalContext.FullPrecisionFactor)
		{ }
	}
}
