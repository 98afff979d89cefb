/*
 * Pairs a raw number with the measure it is expressed in, without converting it when built. The
 * measure is not written by binary serialization, and a struct with no measure is the default one,
 * which the callers' contracts reject.
 */
namespace Raise.Measures
{
    using Ralsavel.ObjectModel;
    using Raise.ObjectModel;
    using System;
    using System.Diagnostics.Contracts;

    [Serializable]
    internal struct DoubleMeasureValue<TMeasure> where TMeasure : class, IMeasure<double>
    {
        private readonly double innerValue;

        [NonSerialized]
        private readonly TMeasure innerMeasure;


        public DoubleMeasureValue(double innerValue, TMeasure innerMeasure)
        {
            this.innerValue = innerValue;
            this.innerMeasure = innerMeasure;
        }


        public double InnerValue
        {
            get { return this.innerValue; }
        }


        [Pure]
        public double GetInvariantValue()
        {
            Contract.Requires(!this.IsDefault());

            // The measure does the conversion: 250 with the centimetre measure gives 2.5.
            var result = this.innerMeasure.ToInvariant(this.innerValue);
            return result;
        }

        [Pure]
        public bool IsDefault()
        {
            // A default struct has a null measure, which is how it is told apart from a real
            // value.
            bool result = this.innerMeasure == null;
            return result;
        }
    }
}
