/*
 * Base for rules that check doubles against a measure object held in the Measure property. Parsing
 * is fixed to Double.TryParse and sealed, so subclasses supply only IsValid and the measure.
 */
using System;
using System.Diagnostics.Contracts;
using System.Globalization;
using Raise.ObjectModel;

namespace Raise.Presentation.Rules
{
    public abstract class MeasureValidationRule<TValue, TMeasure>
        : BaseValidationRule<double>
        where TMeasure : IMeasure<double>
    {
        private TMeasure measure;

        protected sealed override bool TryParse(string s, NumberStyles style, IFormatProvider provider, out double value)
        {
            return Double.TryParse(s, style, provider, out value);
        }

        /// <summary>
        /// Subclasses call this at the start of IsValid; it throws InvalidOperationException while
        /// no measure has been assigned.
        /// </summary>
        protected void CheckMeasure()
        {
            if (Measure == null)
                throw new InvalidOperationException("Measure property value should be set up before IsValid call.");

            Contract.Ensures(Measure != null);
        }

        public TMeasure Measure
        {
            get
            {
                return measure;
            }
            set
            {
                // Null is rejected, so once a measure is set the property cannot return to null.
                if (value == null)
                    throw new ArgumentNullException("Measure");

                measure = value;
            }
        }
    }
}
