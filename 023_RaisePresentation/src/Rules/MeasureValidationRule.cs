/*
 * Base for rules that read a double through a measure of type TMeasure. TryParse is sealed, so
 * subclasses share one parsing path and decide only IsValid. A non-null Measure must be assigned;
 * CheckMeasure throws InvalidOperationException when it is missing.
 */
using System;
using System.Diagnostics.Contracts;
using System.Globalization;
using Raise.Measures;
using Raise.ObjectModel;
using Raise.Presentation.Properties;

namespace Raise.Presentation.Rules
{
    public abstract class MeasureValidationRule<TValue, TMeasure> : BaseValidationRule<double>
        where TMeasure : IMeasure<double>
    {
        #region Fields

        private TMeasure measure;

        #endregion //Fields

        #region Methods

        /// <summary>
        /// The precondition and the postcondition both require Measure to be set.
        /// </summary>
        protected void CheckMeasure()
        {
            Contract.Requires<InvalidOperationException>(Measure != null);
            Contract.Ensures(Measure != null);
        }

        #endregion //Methods

        #region Properties

        public TMeasure Measure
        {
            get
            {
                return default(TMeasure);
            }
            set
            {
                Contract.Requires<ArgumentNullException>(value != null);
            }
        }

        #endregion //Properties

        #region Proteced Methods

        /// <summary>
        /// Sealed override: DistanceRule and TimeRule cannot replace parsing, only IsValid.
        /// </summary>
        protected sealed override bool TryParse(string s, NumberStyles style, IFormatProvider provider, out double value)
        {
            value = default(double);
            return default(bool);
        }

        #endregion //Proteced Methods
    }
}
