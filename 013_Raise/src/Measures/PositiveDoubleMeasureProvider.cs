/*
 * Generic singleton base that gives a measured quantity its equality, ordering, hashing, text,
 * binary serialization and XML handling over a number paired with a measure. Comparisons and
 * hashing work on values converted to the invariant measure. Subclasses supply the default and
 * invariant measures, the text form and an epsilon value that marks an unknown quantity. Every
 * two-operand comparison runs through one helper that first returns a fixed answer when either
 * side is unknown, and only for two known values applies the operator to the invariant numbers.
 * Serialization writes the bare number and reads it back as the invariant measure.
 */
namespace Raise.Measures
{
    using Ralsavel.ObjectModel;
    using Raise.ObjectModel;
    using System;
    using System.Diagnostics.Contracts;
    using System.Globalization;
    using System.Runtime.Serialization;
    using System.Xml;

    [ContractClass(typeof(PositiveDoubleMeasureProviderContract<,>))]
    internal abstract class PositiveDoubleMeasureProvider<TMeasure, TProvider> : Singleton<TProvider>
        where TMeasure : class, IMeasure<double>
        where TProvider : PositiveDoubleMeasureProvider<TMeasure, TProvider>
    {
        /// <summary>
        /// Zero, used by subclasses that mark unknown with a zero invariant value.
        /// </summary>
        public const double UnknownValue = default(double);

        /// <summary>
        /// Key shared by the writer and the reader of binary serialization data.
        /// </summary>
        public const string ValueSerializationName = "value";

        /// <summary>
        /// The measure that values are relabelled to by GetDefault and InterpretAsDefault.
        /// </summary>
        protected abstract TMeasure DefaultMeasure { get; }

        /// <summary>
        /// The measure assumed when reading serialized or XML data, and the one Get returns without
        /// converting.
        /// </summary>
        protected abstract TMeasure InvariantMeasure { get; }

        [Pure]
        protected abstract string GetString(DoubleMeasureValue<TMeasure> value, string format,
            IFormatProvider formatProvider);

        /// <summary>
        /// The invariant number that marks a value as unknown; equality with it is exact.
        /// </summary>
        protected abstract double EpsilonInvariantValue { get; }

        private bool invariantsAreEqual(double firstInvariantValue, double secondInvariantValue)
        {
            // True only when both numbers equal the epsilon: with epsilon 0, (0, 0) gives true but
            // (1, 1) gives false.
            return (firstInvariantValue == this.EpsilonInvariantValue)
                && (secondInvariantValue == this.EpsilonInvariantValue);
        }

        private T getBinaryFuncResult<T>(DoubleMeasureValue<TMeasure> first, DoubleMeasureValue<TMeasure> second,
            Func<double, double, T> operatorFunc, T bothAreUnknownValues, T firstIsUnknownValue, T secondIsUnknownValue)
        {
            Contract.Requires(!first.IsDefault());
            Contract.Requires(!second.IsDefault());
            Contract.Requires(operatorFunc != null);

            // Both values are converted before the unknown checks, so each operand needs a measure
            // even when a fixed answer is returned.
            double firstInvariantValue = first.GetInvariantValue(),
                secondInvariantValue = second.GetInvariantValue();

            if (this.IsUnknown(first))
            {
                // The three fixed results let each caller choose how unknown operands behave for
                // its operator.
                return (this.IsUnknown(second) ? bothAreUnknownValues : firstIsUnknownValue);
            }
            else

                // ReSharper disable once ConvertIfStatementToReturnStatement
                if (this.IsUnknown(second))
                {
                    return secondIsUnknownValue;
                }

            return operatorFunc(firstInvariantValue, secondInvariantValue);
        }


        public DoubleMeasureValue<TMeasure> Epsilon
        {
            get
            {
                // The epsilon in the invariant measure, which is by definition an unknown value.
                var result = new DoubleMeasureValue<TMeasure>(this.EpsilonInvariantValue, this.InvariantMeasure);
                return result;
            }
        }

        [Pure]
        public bool IsUnknown(DoubleMeasureValue<TMeasure> value)
        {
            Contract.Requires(!value.IsDefault());

            double invariantValue = value.GetInvariantValue();
            // Reduces to an exact test of the invariant number against the epsilon.
            bool result = this.invariantsAreEqual(invariantValue, this.EpsilonInvariantValue);
            return result;
        }

        [Pure]
        public double Get(DoubleMeasureValue<TMeasure> value, TMeasure measure)
        {
            Contract.Requires(!value.IsDefault());

            double invariantValue = value.GetInvariantValue();
            // Reference comparison of measures; when it matches, the invariant number is returned
            // without calling ToMeasure.
            double result = (measure == this.InvariantMeasure)
                ? invariantValue
                : measure.ToMeasure(invariantValue);
            return result;
        }

        [Pure]
        public bool Equals(DoubleMeasureValue<TMeasure> value, DoubleMeasureValue<TMeasure> other)
        {
            Contract.Requires(!value.IsDefault());
            Contract.Requires(!other.IsDefault());

            // double.Equals, unlike ==, treats NaN as equal to NaN.
            Func<double, double, bool> equalsFunc = (x, y) => invariantsAreEqual(x, y) || x.Equals(y);
            // Any unknown operand gives false, so even two unknown values are not equal.
            bool result = this.getBinaryFuncResult(value, other, equalsFunc, false, false, false);
            return result;
        }

        [Pure]
        public int CompareTo(DoubleMeasureValue<TMeasure> value, DoubleMeasureValue<TMeasure> other)
        {
            Contract.Requires(!value.IsDefault());
            Contract.Requires(!other.IsDefault());

            var compareFunc = new Func<double, double, int>(
                (x, y) => invariantsAreEqual(x, y) ? 0 : x.CompareTo(y));
            // Both unknown gives 0, an unknown first operand 1, an unknown second operand -1,
            // placing unknown after every known value.
            var result = this.getBinaryFuncResult(value, other, compareFunc, 0, 1, -1);
            return result;
        }

        [Pure]
        public int GetHashCode(DoubleMeasureValue<TMeasure> value)
        {
            Contract.Requires(!value.IsDefault());

            double invariantValue = value.GetInvariantValue();
            // Values whose conversions give the same invariant number share a hash, whichever
            // measure they were given in.
            var result = invariantValue.GetHashCode();
            return result;
        }

        [Pure]
        public string ToString(DoubleMeasureValue<TMeasure> value, string format = null,
            IFormatProvider formatProvider = null)
        {
            Contract.Requires(!value.IsDefault());

            if (this.IsUnknown(value))
            {
                // Unknown values never reach the subclass text method.
                return DimensionalUnitProvider.UnknownString;
            }

            string result = this.GetString(value, format, formatProvider);
            return result;
        }

        [Pure]
        public DoubleMeasureValue<TMeasure> GetDefault(DoubleMeasureValue<TMeasure> value)
        {
            Contract.Requires(!value.IsDefault());

            // Pairs the invariant number with the default measure without converting it into that
            // measure; an unknown value is returned unchanged.
            var result = this.IsUnknown(value)
                ? value
                : new DoubleMeasureValue<TMeasure>(value.GetInvariantValue(), this.DefaultMeasure);
            return result;
        }

        [Pure]
        public DoubleMeasureValue<TMeasure> InterpretAsDefault(DoubleMeasureValue<TMeasure> value)
        {
            // Keeps the number and swaps only the measure: 250 in centimetres becomes 250 metres
            // when the default is the metre. No contract checks for a default value here.
            var result = new DoubleMeasureValue<TMeasure>(value.InnerValue, this.DefaultMeasure);
            return result;
        }

        [Pure]
        public bool ValueIsValid(double measureValue)
        {
            // Applies the invariant measure's rule to a number assumed to be in that measure.
            bool result = this.InvariantMeasure.ValueIsValid(measureValue);
            return result;
        }

        public void GetSerializationData(SerializationInfo info, DoubleMeasureValue<TMeasure> value)
        {
            Contract.Requires(info != null);

            // Only the number is written, not its measure, so callers convert first; Distance
            // passes the result of GetDefault.
            info.AddValue(PositiveDoubleMeasureProvider<TMeasure, TProvider>.ValueSerializationName, value.InnerValue);
        }

        public DoubleMeasureValue<TMeasure> SerializationConstructor(SerializationInfo info)
        {
            Contract.Requires(info != null);

            var innerValue = info.GetDouble(PositiveDoubleMeasureProvider<TMeasure, TProvider>.ValueSerializationName);
            // The number read back is treated as being in the invariant measure.
            var result = new DoubleMeasureValue<TMeasure>(innerValue, this.InvariantMeasure);
            return result;
        }

        public DoubleMeasureValue<TMeasure> ReadXml(XmlReader reader)
        {
            Contract.Requires(reader != null);

            double innerValue;
            // Parses with the invariant culture. Text that fails to parse is read as the unknown
            // value, not as an error.
            var success = double.TryParse(reader.ReadString(), NumberStyles.Float | NumberStyles.AllowThousands,
                CultureInfo.InvariantCulture, out innerValue);
            // With thousands separators allowed, "1,250.5" parses to 1250.5.
            if (!success)
            {
                innerValue = this.EpsilonInvariantValue;
            }

            // As with binary data, the parsed number is treated as being in the invariant measure.
            var result = new DoubleMeasureValue<TMeasure>(innerValue, this.InvariantMeasure);
            return result;
        }

        public void WriteXml(XmlWriter writer, DoubleMeasureValue<TMeasure> value)
        {
            Contract.Requires(writer != null);

            double innerValue = value.InnerValue;
            // Writes the stored number as it stands, with no conversion and no measure name.
            writer.WriteValue(innerValue);
        }

        [Pure]
        public bool OpEquality(DoubleMeasureValue<TMeasure> first, DoubleMeasureValue<TMeasure> second)
        {
            Contract.Requires(!first.IsDefault());
            Contract.Requires(!second.IsDefault());

            // Uses ==, so a NaN operand never compares equal.
            Func<double, double, bool> equalsFunc = (x, y) => invariantsAreEqual(x, y) || x == y;
            return this.getBinaryFuncResult(first, second, equalsFunc, false, false, false);
        }

        [Pure]
        public bool OpInequality(DoubleMeasureValue<TMeasure> first, DoubleMeasureValue<TMeasure> second)
        {
            Contract.Requires(!first.IsDefault());
            Contract.Requires(!second.IsDefault());

            Func<double, double, bool> inequalsFunc = (x, y) => !invariantsAreEqual(x, y) && x != y;
            // Two unknown values give false, while exactly one unknown gives true.
            return this.getBinaryFuncResult(first, second, inequalsFunc, false, true, true);
        }

        [Pure]
        public bool OpLessThan(DoubleMeasureValue<TMeasure> first, DoubleMeasureValue<TMeasure> second)
        {
            Contract.Requires(!first.IsDefault());
            Contract.Requires(!second.IsDefault());

            Func<double, double, bool> inequalsFunc = (x, y) => !invariantsAreEqual(x, y) && x < y;
            // An unknown first operand with a known second gives true, so here unknown ranks below
            // known values.
            return this.getBinaryFuncResult(first, second, inequalsFunc, false, true, false);
        }

        [Pure]
        public bool OpLessThanOrEqual(DoubleMeasureValue<TMeasure> first, DoubleMeasureValue<TMeasure> second)
        {
            Contract.Requires(!first.IsDefault());
            Contract.Requires(!second.IsDefault());

            Func<double, double, bool> equalsFunc = (x, y) => invariantsAreEqual(x, y) || x <= y;
            // The fixed results match those of the strict less-than operator.
            return this.getBinaryFuncResult(first, second, equalsFunc, false, true, false);
        }

        [Pure]
        public bool OpGreaterThan(DoubleMeasureValue<TMeasure> first, DoubleMeasureValue<TMeasure> second)
        {
            Contract.Requires(!first.IsDefault());
            Contract.Requires(!second.IsDefault());

            Func<double, double, bool> inequalsFunc = (x, y) => !invariantsAreEqual(x, y) && x > y;
            // Only a known first operand with an unknown second gives true among the unknown
            // cases.
            return this.getBinaryFuncResult(first, second, inequalsFunc, false, false, true);
        }

        [Pure]
        public bool OpGreaterThanOrEqual(DoubleMeasureValue<TMeasure> first, DoubleMeasureValue<TMeasure> second)
        {
            Contract.Requires(!first.IsDefault());
            Contract.Requires(!second.IsDefault());

            Func<double, double, bool> equalsFunc = (x, y) => invariantsAreEqual(x, y) || x >= y;
            // The fixed results match those of the strict greater-than operator.
            return this.getBinaryFuncResult(first, second, equalsFunc, false, false, true);
        }
    }
}
