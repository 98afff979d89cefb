/*
 * Supplies the shared arithmetic, comparison, formatting and serialization logic for non-negative
 * double quantities that carry a measure (a unit-like object that converts to and from an
 * invariant scale). Values are compared and combined on the invariant scale, and results are
 * expressed in the first operand's measure. An inner value within EpsilonInvariantValue of zero
 * counts as "unknown". Private helpers handle unknown operands before any arithmetic runs. Unknown
 * short-circuits comparisons to fixed answers, and makes any arithmetic result unknown.
 */
using System;
using System.Diagnostics.Contracts;
using System.Runtime.Serialization;
using System.Threading;
using Ralsavel.ObjectModel;
using Raise.ObjectModel;

using System.Xml;

namespace Raise.Measures {

    /// <summary>
    /// Base for concrete providers; the self-referencing TProvider parameter lets
    /// Singleton&lt;TProvider&gt; type its instance as the derived provider. Subclasses supply the
    /// default and invariant measures, the tolerance and the formatting of known values.
    /// </summary>
    internal abstract class PositiveDoubleMeasureProvider<TMeasure, TProvider> : Singleton<TProvider>
        where TMeasure : class, IMeasure<double>
        where TProvider : PositiveDoubleMeasureProvider<TMeasure, TProvider> {

        #region Constants

        /// <summary>
        /// Inner value that marks a quantity as unknown; zero doubles as the sentinel, so a genuine
        /// zero cannot be told apart from unknown.
        /// </summary>
        public const double UnknownValue = 0;

        /// <summary>
        /// Key used for both SerializationInfo writes and reads; changing it breaks reading data
        /// written under the old key.
        /// </summary>
        public const string ValueSerializationName = "value";

        #endregion

        #region Abstract protected properties

        /// <summary>
        /// Measure that hashing, GetDefault and every deserialization path normalize to.
        /// </summary>
        protected abstract TMeasure DefaultMeasure { get; }

        /// <summary>
        /// Measure used for the Unknown and Epsilon values.
        /// </summary>
        protected abstract TMeasure InvariantMeasure { get; }

        #endregion

        #region Abstract protected methods

        /// <summary>
        /// Formats a known value only; ToString routes unknown values to UnknownString before this
        /// is called.
        /// </summary>
        [Pure]
        protected abstract string GetString(DoubleMeasureValue<TMeasure> value, string format, IFormatProvider formatProvider);

        #endregion

        #region Abstract protected properties

        /// <summary>
        /// Tolerance on the invariant scale; used as a strict bound, so a difference exactly equal
        /// to it is not equal.
        /// </summary>
        protected abstract double EpsilonInvariantValue { get; }

        #endregion

        #region Constructors

        protected PositiveDoubleMeasureProvider() { }

        #endregion

        #region Methods

        /// <summary>
        /// Tolerance test used both for equality and for unknown detection. Example with tolerance
        /// 0.001: 1.0005 and 1.0 differ by 0.0005, so they are equal; 1.001 and 1.0 are not. When
        /// either input is NaN, or both are the same infinity, the difference is NaN and this
        /// returns false.
        /// </summary>
        private bool invariantsAreEqual(double firstInvariantValue, double secondInvariantValue) {

            var diff = Math.Abs(firstInvariantValue - secondInvariantValue);
            return diff < EpsilonInvariantValue;
        }

        /// <summary>
        /// Drives the boolean and int comparisons: each caller passes the answers for the three
        /// unknown cases, so operatorFunc only ever sees two known values on the invariant scale.
        /// </summary>
        private T getBinaryFuncResult<T>(DoubleMeasureValue<TMeasure> first, DoubleMeasureValue<TMeasure> second,
            Func<double, double, T> operatorFunc, T bothAreUnknownValues, T firstIsUnknownValue, T secondIsUnknownValue) {

            Contract.Requires(!first.IsDefault());
            Contract.Requires(!second.IsDefault());
            Contract.Requires(operatorFunc != null);

            var firstIsUnknown = this.IsUnknown(first);
            var secondIsUnknown = this.IsUnknown(second);

            // Both-unknown is checked first so that it wins over the single-unknown branches.
            if (firstIsUnknown && secondIsUnknown) {
                return bothAreUnknownValues;
            }

            if (firstIsUnknown) {
                return firstIsUnknownValue;
            }
            else if (secondIsUnknown) {
                return secondIsUnknownValue;
            }

            var x = first.GetInvariantValue();
            var y = second.GetInvariantValue();

            var res = operatorFunc(x, y);
            return res;
        }

        /// <summary>
        /// Arithmetic core: if either operand is unknown the result is Unknown; otherwise the
        /// invariant result is converted back into the first operand's measure. Example: adding a
        /// value of invariant 2 to one of invariant 3 gives 5, re-expressed in the first operand's
        /// measure.
        /// </summary>
        private DoubleMeasureValue<TMeasure> getBinaryFuncResult(DoubleMeasureValue<TMeasure> first, DoubleMeasureValue<TMeasure> second,
            Func<double, double, double> operatorFunc) {

            Contract.Requires(!first.IsDefault());
            Contract.Requires(!second.IsDefault());
            Contract.Requires(operatorFunc != null);
            Contract.Ensures(!Contract.Result<DoubleMeasureValue<TMeasure>>().IsDefault());

            var firstIsUnknown = this.IsUnknown(first);
            var secondIsUnknown = this.IsUnknown(second);

            if (firstIsUnknown || secondIsUnknown) {
                return Unknown;
            }

            var x = first.GetInvariantValue();
            var y = second.GetInvariantValue();

            var resInvariant = operatorFunc(x, y);
            // Taking the measure from the first operand makes the result's measure
            // order-dependent.
            var resMeasure = first.InnerMeasure;
            var resMeasureInnerValue = resMeasure.ToMeasure(resInvariant);

            var res = new DoubleMeasureValue<TMeasure>(resMeasureInnerValue, resMeasure);
            return res;
        }

        /// <summary>
        /// Scalar variant: the plain double is already on the invariant scale and is not converted.
        /// A scalar within tolerance of zero is treated as unknown, so multiplying or dividing by 0
        /// returns Unknown and x / 0 is never evaluated.
        /// </summary>
        private DoubleMeasureValue<TMeasure> getBinaryFuncResult(DoubleMeasureValue<TMeasure> first, double secondInvariant,
            Func<double, double, double> operatorFunc) {

            Contract.Requires(!first.IsDefault());
            Contract.Ensures(!Contract.Result<DoubleMeasureValue<TMeasure>>().IsDefault());

            var firstIsUnknown = this.IsUnknown(first);
            var secondIsUnknown = this.invariantsAreEqual(secondInvariant, UnknownValue);

            if (firstIsUnknown || secondIsUnknown) {
                return Unknown;
            }

            var x = first.GetInvariantValue();

            var resInvariant = operatorFunc(x, secondInvariant);
            var resMeasure = first.InnerMeasure;
            var resMeasureInnerValue = resMeasure.ToMeasure(resInvariant);

            var res = new DoubleMeasureValue<TMeasure>(resMeasureInnerValue, resMeasure);
            return res;
        }

        /// <summary>
        /// Helper for GetString implementations to format the raw number; a null formatProvider
        /// falls back to the calling thread's current culture.
        /// </summary>
        [Pure]
        protected string GetValueString(double value, string format, IFormatProvider formatProvider) {

            Contract.Requires(this.ValueIsValid(value));
            Contract.Ensures(Contract.Result<string>() != null);

            var useFormatProvider = formatProvider ?? Thread.CurrentThread.CurrentCulture;

            var res = value.ToString(format, useFormatProvider);

            return res;
        }

        #endregion

        #region Public members

        /// <summary>
        /// Builds a fresh value on every call, with inner value 0 in the invariant measure.
        /// </summary>
        public DoubleMeasureValue<TMeasure> Unknown {
            get {
                Contract.Ensures(!Contract.Result<DoubleMeasureValue<TMeasure>>().IsDefault());
                return new DoubleMeasureValue<TMeasure>(UnknownValue, this.InvariantMeasure);
            }
        }

        /// <summary>
        /// Exposes the tolerance as a value in the invariant measure.
        /// </summary>
        public DoubleMeasureValue<TMeasure> Epsilon {
            get { return new DoubleMeasureValue<TMeasure>(this.EpsilonInvariantValue, this.InvariantMeasure); }
        }

        /// <summary>
        /// Text that ToString returns for unknown values; subclasses may override it.
        /// </summary>
        public virtual string UnknownString {
            get {
                Contract.Ensures(Contract.Result<string>() != null);
                var res = "unknown";
                return res;
            }
        }

        /// <summary>
        /// Tests the stored inner value against zero, not the converted invariant value.
        /// </summary>
        [Pure]
        public bool IsUnknown(DoubleMeasureValue<TMeasure> value) {
            Contract.Requires(!value.IsDefault());
            var res = this.invariantsAreEqual(value.InnerValue, UnknownValue);
            return res;
        }

        /// <summary>
        /// Converts a value into the requested measure by going through the invariant scale. When
        /// the measure is the same instance, the stored number is returned unchanged and no
        /// conversion round-off occurs; == here is a reference comparison because TMeasure is only
        /// constrained to class.
        /// </summary>
        [Pure]
        public double Get(DoubleMeasureValue<TMeasure> value, TMeasure measure) {
            Contract.Requires(!value.IsDefault());

            if (measure == value.InnerMeasure) {
                return value.InnerValue;
            }

            var invariant = value.GetInvariantValue();
            var convertedValue = measure.ToMeasure(invariant);

            return convertedValue;
        }

        /// <summary>
        /// Both unknown gives true; exactly one unknown gives false. The x.Equals(y) fallback
        /// covers cases where the tolerance test returns false. These include two equal infinities,
        /// and two NaNs, which double.Equals treats as equal.
        /// </summary>
        [Pure]
        public bool Equals(DoubleMeasureValue<TMeasure> value, DoubleMeasureValue<TMeasure> other) {
            Contract.Requires(!value.IsDefault());
            Contract.Requires(!other.IsDefault());

            const bool bothAreUnknownValues = true;
            const bool firstIsUnknownValue = false;
            const bool secondIsUnknownValue = false;

            var operatorFunc = new Func<double, double, bool>((x, y) => this.invariantsAreEqual(x, y) || x.Equals(y));

            var res = this.getBinaryFuncResult(value, other,
                operatorFunc, bothAreUnknownValues, firstIsUnknownValue, secondIsUnknownValue);
            return res;
        }

        /// <summary>
        /// Orders unknown below every known value: first unknown gives -1, second unknown gives 1,
        /// both give 0. Known values within tolerance compare as 0 before double.CompareTo is used.
        /// </summary>
        [Pure]
        public int CompareTo(DoubleMeasureValue<TMeasure> value, DoubleMeasureValue<TMeasure> other) {
            Contract.Requires(!value.IsDefault());
            Contract.Requires(!other.IsDefault());

            const int bothAreUnknownValues = 0;
            const int firstIsUnknownValue = -1;
            const int secondIsUnknownValue = 1;

            var operatorFunc = new Func<double, double, int>((x, y) => this.invariantsAreEqual(x, y) ? 0 : x.CompareTo(y));

            var res = this.getBinaryFuncResult(value, other,
                operatorFunc, bothAreUnknownValues, firstIsUnknownValue, secondIsUnknownValue);
            return res;
        }

        /// <summary>
        /// Hashes the number after conversion to the default measure, so the same quantity held in
        /// different measures hashes alike when the conversions agree.
        /// </summary>
        [Pure]
        public int GetHashCode(DoubleMeasureValue<TMeasure> value) {
            Contract.Requires(!value.IsDefault());

            var shiftedToDefaultMeasure = this.Get(value, this.DefaultMeasure);
            var res = shiftedToDefaultMeasure.GetHashCode();
            return res;
        }

        /// <summary>
        /// Unknown values never reach GetString; they return UnknownString instead.
        /// </summary>
        [Pure]
        public string ToString(DoubleMeasureValue<TMeasure> value, string format = null, IFormatProvider formatProvider = null) {
            Contract.Requires(!value.IsDefault());

            if (this.IsUnknown(value)) {
                return this.UnknownString;
            }

            var res = this.GetString(value, format, formatProvider);
            return res;
        }

        /// <summary>
        /// Converts the quantity into the default measure, keeping its magnitude.
        /// </summary>
        [Pure]
        public DoubleMeasureValue<TMeasure> GetDefault(DoubleMeasureValue<TMeasure> value) {
            Contract.Requires(!value.IsDefault());

            var shiftedToDefaultMeasure = this.Get(value, this.DefaultMeasure);
            var res = new DoubleMeasureValue<TMeasure>(shiftedToDefaultMeasure, this.DefaultMeasure);
            return res;
        }

        /// <summary>
        /// Relabels the stored number without converting it: an inner value of 5 in any measure
        /// becomes 5 in the default measure. Unlike its neighbours it states no precondition on
        /// value.
        /// </summary>
        [Pure]
        public DoubleMeasureValue<TMeasure> InterpretAsDefault(DoubleMeasureValue<TMeasure> value) {
            var res = new DoubleMeasureValue<TMeasure>(value.InnerValue, this.DefaultMeasure);
            return res;
        }

        /// <summary>
        /// Accepts zero and positive numbers; negatives and NaN fail both tests. Negative zero
        /// passes because it equals 0.
        /// </summary>
        [Pure]
        public bool ValueIsValid(double measureValue) {
            return measureValue > 0 || measureValue.Equals(0);
        }

        /// <summary>
        /// Only the inner value is written, not its measure; SerializationConstructor assumes the
        /// default measure. Values not already in the default measure should be converted with
        /// GetDefault before writing, or they will read back with a different magnitude.
        /// </summary>
        public void GetSerializationData(SerializationInfo info, DoubleMeasureValue<TMeasure> value) {
            Contract.Requires(info != null);
            info.AddValue(ValueSerializationName, value.InnerValue);
        }

        /// <summary>
        /// Counterpart of GetSerializationData; the stored number is always read as a
        /// default-measure value.
        /// </summary>
        public DoubleMeasureValue<TMeasure> SerializationConstructor(SerializationInfo info) {
            Contract.Requires(info != null);
            var innerValue = info.GetDouble(ValueSerializationName);
            var res = new DoubleMeasureValue<TMeasure>(innerValue, this.DefaultMeasure);
            return res;
        }

        /// <summary>
        /// Reads the element content as a double and labels it with the default measure, matching
        /// what WriteXml writes.
        /// </summary>
        public DoubleMeasureValue<TMeasure> ReadXml(XmlReader reader) {
            Contract.Requires(reader != null);
            var innerValue = reader.ReadElementContentAsDouble();
            var res = new DoubleMeasureValue<TMeasure>(innerValue, this.DefaultMeasure);
            return res;
        }

        /// <summary>
        /// Writes only the inner value, so the same default-measure assumption as binary
        /// serialization applies.
        /// </summary>
        public void WriteXml(XmlWriter writer, DoubleMeasureValue<TMeasure> value) {
            Contract.Requires(writer != null);
            writer.WriteValue(value.InnerValue);
        }

        #endregion


        #region Operators

        /// <summary>
        /// Same unknown handling as Equals, but compares with == rather than double.Equals. Equal
        /// infinities still match, while NaN never equals NaN.
        /// </summary>
        [Pure]
        public bool OpEquality(DoubleMeasureValue<TMeasure> first, DoubleMeasureValue<TMeasure> second) {
            Contract.Requires(!first.IsDefault());
            Contract.Requires(!second.IsDefault());

            const bool bothAreUnknownValues = true;
            const bool firstIsUnknownValue = false;
            const bool secondIsUnknownValue = false;

            var operatorFunc = new Func<double, double, bool>((x, y) => this.invariantsAreEqual(x, y) || x == y);

            var res = this.getBinaryFuncResult(first, second,
                operatorFunc, bothAreUnknownValues, firstIsUnknownValue, secondIsUnknownValue);
            return res;
        }

        /// <summary>
        /// Exact logical negation of OpEquality in every unknown case, and for known values when
        /// neither is NaN.
        /// </summary>
        [Pure]
        public bool OpInequality(DoubleMeasureValue<TMeasure> first, DoubleMeasureValue<TMeasure> second) {
            Contract.Requires(!first.IsDefault());
            Contract.Requires(!second.IsDefault());

            const bool bothAreUnknownValues = false;
            const bool firstIsUnknownValue = true;
            const bool secondIsUnknownValue = true;

            var operatorFunc = new Func<double, double, bool>((x, y) => !this.invariantsAreEqual(x, y) && x != y);

            var res = this.getBinaryFuncResult(first, second,
                operatorFunc, bothAreUnknownValues, firstIsUnknownValue, secondIsUnknownValue);
            return res;
        }

        /// <summary>
        /// True when only the first is unknown, matching CompareTo's ordering of unknown below
        /// every known value. Known values within tolerance are never less than each other.
        /// </summary>
        [Pure]
        public bool OpLessThan(DoubleMeasureValue<TMeasure> first, DoubleMeasureValue<TMeasure> second) {
            Contract.Requires(!first.IsDefault());
            Contract.Requires(!second.IsDefault());

            const bool bothAreUnknownValues = false;
            const bool firstIsUnknownValue = true;
            const bool secondIsUnknownValue = false;

            var operatorFunc = new Func<double, double, bool>((x, y) => !this.invariantsAreEqual(x, y) && x < y);

            var res = this.getBinaryFuncResult(first, second,
                operatorFunc, bothAreUnknownValues, firstIsUnknownValue, secondIsUnknownValue);
            return res;
        }

        /// <summary>
        /// Unknown counts as less than or equal to anything, including another unknown; a known
        /// value is never &lt;= an unknown one.
        /// </summary>
        [Pure]
        public bool OpLessThanOrEqual(DoubleMeasureValue<TMeasure> first, DoubleMeasureValue<TMeasure> second) {
            Contract.Requires(!first.IsDefault());
            Contract.Requires(!second.IsDefault());

            const bool bothAreUnknownValues = true;
            const bool firstIsUnknownValue = true;
            const bool secondIsUnknownValue = false;

            var operatorFunc = new Func<double, double, bool>((x, y) => this.invariantsAreEqual(x, y) || x <= y);

            var res = this.getBinaryFuncResult(first, second,
                operatorFunc, bothAreUnknownValues, firstIsUnknownValue, secondIsUnknownValue);
            return res;
        }

        /// <summary>
        /// Mirror of OpLessThan: only a known first operand against an unknown second is greater.
        /// </summary>
        [Pure]
        public bool OpGreaterThan(DoubleMeasureValue<TMeasure> first, DoubleMeasureValue<TMeasure> second) {
            Contract.Requires(!first.IsDefault());
            Contract.Requires(!second.IsDefault());

            const bool bothAreUnknownValues = false;
            const bool firstIsUnknownValue = false;
            const bool secondIsUnknownValue = true;

            var operatorFunc = new Func<double, double, bool>((x, y) => !this.invariantsAreEqual(x, y) && x > y);

            var res = this.getBinaryFuncResult(first, second,
                operatorFunc, bothAreUnknownValues, firstIsUnknownValue, secondIsUnknownValue);
            return res;
        }

        /// <summary>
        /// Mirror of OpLessThanOrEqual: anything is &gt;= an unknown, and an unknown is &gt;= only
        /// another unknown.
        /// </summary>
        [Pure]
        public bool OpGreaterThanOrEqual(DoubleMeasureValue<TMeasure> first, DoubleMeasureValue<TMeasure> second) {
            Contract.Requires(!first.IsDefault());
            Contract.Requires(!second.IsDefault());

            const bool bothAreUnknownValues = true;
            const bool firstIsUnknownValue = false;
            const bool secondIsUnknownValue = true;

            var operatorFunc = new Func<double, double, bool>((x, y) => this.invariantsAreEqual(x, y) || x >= y);

            var res = this.getBinaryFuncResult(first, second,
                operatorFunc, bothAreUnknownValues, firstIsUnknownValue, secondIsUnknownValue);
            return res;
        }

        /// <summary>
        /// Adds on the invariant scale; either operand unknown yields Unknown.
        /// </summary>
        [Pure]
        public DoubleMeasureValue<TMeasure> OpAddition(DoubleMeasureValue<TMeasure> first, DoubleMeasureValue<TMeasure> second) {
            Contract.Requires(!first.IsDefault());
            Contract.Requires(!second.IsDefault());
            Contract.Ensures(!Contract.Result<DoubleMeasureValue<TMeasure>>().IsDefault());

            var operatorFunc = new Func<double, double, double>((x, y) => x + y);

            var res = this.getBinaryFuncResult(first, second, operatorFunc);
            return res;
        }

        /// <summary>
        /// Returns the absolute difference so the result stays non-negative: 3 minus 5 gives 2, not
        /// -2. The operation is therefore symmetric in magnitude, and only the result measure
        /// depends on operand order.
        /// </summary>
        [Pure]
        public DoubleMeasureValue<TMeasure> OpSubtraction(DoubleMeasureValue<TMeasure> first, DoubleMeasureValue<TMeasure> second) {
            Contract.Requires(!first.IsDefault());
            Contract.Requires(!second.IsDefault());
            Contract.Ensures(!Contract.Result<DoubleMeasureValue<TMeasure>>().IsDefault());

            var operatorFunc = new Func<double, double, double>((x, y) => Math.Abs(x - y));

            var res = this.getBinaryFuncResult(first, second, operatorFunc);
            return res;
        }

        /// <summary>
        /// Multiplies invariant values and expresses the product in the first operand's measure.
        /// </summary>
        [Pure]
        public DoubleMeasureValue<TMeasure> OpMultiply(DoubleMeasureValue<TMeasure> first, DoubleMeasureValue<TMeasure> second) {
            Contract.Requires(!first.IsDefault());
            Contract.Requires(!second.IsDefault());
            Contract.Ensures(!Contract.Result<DoubleMeasureValue<TMeasure>>().IsDefault());

            var operatorFunc = new Func<double, double, double>((x, y) => x * y);

            var res = this.getBinaryFuncResult(first, second, operatorFunc);
            return res;
        }

        /// <summary>
        /// A known divisor is non-zero on the invariant scale only if its inner value is outside
        /// tolerance. The unknown test looks at the inner value, so the division itself is not
        /// guarded against a zero invariant divisor.
        /// </summary>
        [Pure]
        public DoubleMeasureValue<TMeasure> OpDivision(DoubleMeasureValue<TMeasure> first, DoubleMeasureValue<TMeasure> second) {
            Contract.Requires(!first.IsDefault());
            Contract.Requires(!second.IsDefault());
            Contract.Ensures(!Contract.Result<DoubleMeasureValue<TMeasure>>().IsDefault());

            var operatorFunc = new Func<double, double, double>((x, y) => x / y);

            var res = this.getBinaryFuncResult(first, second, operatorFunc);
            return res;
        }

        /// <summary>
        /// Scales by a plain invariant factor; a factor within tolerance of zero returns Unknown
        /// rather than a zero value.
        /// </summary>
        [Pure]
        public DoubleMeasureValue<TMeasure> OpMultiply(DoubleMeasureValue<TMeasure> first, double secondInvariant) {
            Contract.Requires(!first.IsDefault());
            Contract.Requires(this.ValueIsValid(secondInvariant));
            Contract.Ensures(!Contract.Result<DoubleMeasureValue<TMeasure>>().IsDefault());

            var operatorFunc = new Func<double, double, double>((x, y) => x * y);

            var res = this.getBinaryFuncResult(first, secondInvariant, operatorFunc);
            return res;
        }

        /// <summary>
        /// Divides by a plain invariant factor; a divisor within tolerance of zero returns Unknown
        /// instead of dividing.
        /// </summary>
        [Pure]
        public DoubleMeasureValue<TMeasure> OpDivision(DoubleMeasureValue<TMeasure> first, double secondInvariant) {
            Contract.Requires(!first.IsDefault());
            Contract.Requires(this.ValueIsValid(secondInvariant));
            Contract.Ensures(!Contract.Result<DoubleMeasureValue<TMeasure>>().IsDefault());

            var operatorFunc = new Func<double, double, double>((x, y) => x / y);

            var res = this.getBinaryFuncResult(first, secondInvariant, operatorFunc);
            return res;
        }

        #endregion
    }
}
