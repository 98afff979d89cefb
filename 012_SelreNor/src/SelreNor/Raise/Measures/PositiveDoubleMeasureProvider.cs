using System;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Schema;
using Ralsavel.ObjectModel;
using SelreNor.Raise.ObjectModel;

namespace SelreNor.Raise.Measures
{
    /// <summary>
    /// Provides implementation of members of all measures of <see cref="System.Double"/> position value types needed to generate their derived types and instances.
    /// </summary>
    /// <typeparam name="TMeasure">The base type of all measures.</typeparam>
    /// <typeparam name="TProvider">The type of the measure provider that is the successor itself.</typeparam>
    internal abstract class PositiveDoubleMeasureProvider<TMeasure, TProvider>
        : Singleton<TProvider>
        where TMeasure : class, IMeasure<double>
        where TProvider : PositiveDoubleMeasureProvider<TMeasure, TProvider>
    {
        // Constants.

        /// <summary>
        /// The double-precision floating-point nonnegative value that represents unknown value of any position value object.
        /// </summary>
        public const double UnknownValue = 0;


        // Constants.

        /// <summary>
        /// The serialization name of the inner value of any position value.
        /// </summary>
        public const string ValueSerializationName = "value";


        // Properties.

        /// <summary>
        /// Gets the default measure (default context) of all position value objects.
        /// </summary>
        /// <returns>The default measure of all position value objects.</returns>
        protected abstract TMeasure DefaultMeasure
        {
            get;
        }

        /// <summary>
        /// Gets the invariant measure (invariant context) of all position value objects.
        /// </summary>
        /// <returns>The invariant measure of all position value objects.</returns>
        protected abstract TMeasure InvariantMeasure
        {
            get;
        }


        // Methods.

        /// <summary>
        /// Gets the string associated to the specified position value.
        /// </summary>
        /// <param name="value">The position value whose string needs to be gotten.</param>
        /// <param name="format">The format.</param>
        /// <param name="formatProvider">The format provider.</param>
        /// <returns>The string associated to the <paramref name="value"/>.</returns>
        protected abstract string GetString(DoubleMeasureValue<TMeasure> value, string format, IFormatProvider formatProvider);


        /// <summary>
        /// Gets the nonnegative value that is the smallest fraction that is considered valid.
        /// </summary>
        /// <returns>The nonnegative value that is the smallest fraction that is considered valid.</returns>
        protected abstract double EpsilonInvariantValue
        {
            get;
        }


        // Constructors.

        /// <summary>
        /// Initializes a new instance of the <see cref="PositiveDoubleMeasureProvider&lt;TMeasure, TProvider&gt;"/> class.
        /// </summary>
        protected PositiveDoubleMeasureProvider() { }


        // Methods.

        private bool invariantsAreEqual(double firstInvariantValue, double secondInvariantValue)
        {
            double moduleOfDifferenceBetweenInvariants = Math.Abs(firstInvariantValue - secondInvariantValue);
            // Values closer together than the epsilon count as equal. For angles this is a strict
            // less-than against 1/3600000 of a radian.
            bool invariantValuesAreEqual = moduleOfDifferenceBetweenInvariants < EpsilonInvariantValue;

            return invariantValuesAreEqual;
        }

        private T getBinaryFuncResult<T>(
            DoubleMeasureValue<TMeasure> first, DoubleMeasureValue<TMeasure> second,
            Func<double, double, T> operatorFunc,
            T bothAreUnknownValues, T firstIsUnknownValue, T secondIsUnknownValue)
        {
            bool firstIsUnknown = IsUnknown(first);
            bool secondIsUnknown = IsUnknown(second);
            // The unknown cases are checked before the operator runs, so unknown values never
            // reach the arithmetic or the comparison.
            if (firstIsUnknown && secondIsUnknown) return bothAreUnknownValues;
            if (firstIsUnknown) return firstIsUnknownValue;
            if (secondIsUnknown) return secondIsUnknownValue;

            double firstInvariant = first.GetInvariantValue();
            double secondInvariant = second.GetInvariantValue();
            T operatorResult = operatorFunc(firstInvariant, secondInvariant);

            return operatorResult;
        }

        private DoubleMeasureValue<TMeasure> getBinaryFuncResult(
            DoubleMeasureValue<TMeasure> first, DoubleMeasureValue<TMeasure> second,
            Func<double, double, double> operatorFunc)
        {
            bool firstIsUnknown = IsUnknown(first);
            bool secondIsUnknown = IsUnknown(second);
            // Any unknown operand makes the whole result unknown instead of an arithmetic result
            // on 0.
            if (firstIsUnknown || secondIsUnknown) return Unknown;

            double firstInvariant = first.GetInvariantValue();
            double secondInvariant = second.GetInvariantValue();
            double resultInvariant = operatorFunc(firstInvariant, secondInvariant);
            // The result takes the first operand's measure, so adding 1 m to 500 mm gives a result
            // in metres, 1.5.
            TMeasure resultMeasure = first.InnerMeasure;
            // ToMeasure turns a negative or otherwise disallowed result into 0, which is the
            // unknown value.
            double resultMeasureValue = resultMeasure.ToMeasure(resultInvariant);

            DoubleMeasureValue<TMeasure> result = new DoubleMeasureValue<TMeasure>(resultMeasureValue, resultMeasure);

            return result;
        }

        private DoubleMeasureValue<TMeasure> getBinaryFuncResult(
            DoubleMeasureValue<TMeasure> first, double secondInvariant,
            Func<double, double, double> operatorFunc)
        {
            bool firstIsUnknown = IsUnknown(first);
            // A scalar within epsilon of zero is treated as unknown, so multiplying or dividing by
            // about 0 yields Unknown instead of 0 or infinity.
            bool secondIsUnknown = invariantsAreEqual(secondInvariant, 0);
            if (firstIsUnknown || secondIsUnknown) return Unknown;

            double firstInvariant = first.GetInvariantValue();
            double resultInvariant = operatorFunc(firstInvariant, secondInvariant);
            TMeasure resultMeasure = first.InnerMeasure;
            double resultMeasureValue = resultMeasure.ToMeasure(resultInvariant);

            DoubleMeasureValue<TMeasure> result = new DoubleMeasureValue<TMeasure>(resultMeasureValue, resultMeasure);

            return result;
        }

        /// <summary>
        /// Gets the string associated to the specified value which is formatted according to the specified format.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="format">The format.</param>
        /// <param name="formatProvider">The format provider.</param>
        /// <returns>The string associated to the <paramref name="value"/> that is formatted according to the <paramref name="format"/>.</returns>
        protected string GetValueString(double value, string format, IFormatProvider formatProvider)
        {
            // A null provider falls back to the current thread culture.
            IFormatProvider truedFormatProvider = formatProvider ?? System.Threading.Thread.CurrentThread.CurrentCulture;
            string valueString = value.ToString(format, truedFormatProvider);

            return valueString;
        }


        /// <summary>
        /// Gets the position value that is unknown.
        /// </summary>
        /// <returns>The position value that is unknown.</returns>
        public DoubleMeasureValue<TMeasure> Unknown
        {
            get
            {
                // Built in the invariant measure with the value 0. Any value within epsilon of 0
                // in its own measure also counts as unknown.
                DoubleMeasureValue<TMeasure> unknown = new DoubleMeasureValue<TMeasure>(UnknownValue, InvariantMeasure);

                return unknown;
            }
        }

        /// <summary>
        /// Gets the position value that is the smallest fraction that is considered valid.
        /// </summary>
        /// <returns>The position value that is the smallest fraction that is considered valid.</returns>
        public DoubleMeasureValue<TMeasure> Epsilon
        {
            get
            {
                DoubleMeasureValue<TMeasure> epsilon = new DoubleMeasureValue<TMeasure>(EpsilonInvariantValue, InvariantMeasure);

                return epsilon;
            }
        }

        /// <summary>
        /// Gets the string of unknown value of any position value.
        /// </summary>
        /// <returns>The string of unknown value of any position value.</returns>
        public virtual string UnknownString
        {
            get
            {
                return "unknown";
            }
        }


        /// <summary>
        /// Determines whether the specified position value is equal to unknown value.
        /// </summary>
        /// <param name="value">The double measure value.</param>
        /// <returns><c>true</c> if the <paramref name="value"/> is equal to unknown value; otherwise, <c>false</c>.</returns>
        public bool IsUnknown(DoubleMeasureValue<TMeasure> value)
        {
            // This tests the raw inner value in its own measure, not the invariant value, so the
            // epsilon applies in whatever units the value is stored.
            return invariantsAreEqual(value.InnerValue, UnknownValue);
        }

        /// <summary>
        /// Gets the inner value of the specified position value that is contained in the measure.
        /// </summary>
        /// <param name="value">The position value whose inner value needs to be gotten.</param>
        /// <param name="measure">The measure that defines the value.</param>
        /// <returns>The inner value of the <paramref name="value"/> that is contained in the <paramref name="measure"/>.</returns>
        public double Get(DoubleMeasureValue<TMeasure> value, TMeasure measure)
        {
            double measureValue;

            // Measures are compared by reference, so the stored value comes back unchanged when
            // the measure is the same instance.
            if (measure == value.InnerMeasure)
            {
                measureValue = value.InnerValue;
            }
            else
            {
                double invariantValue = value.GetInvariantValue();
                measureValue = measure.ToMeasure(invariantValue);
            }

            return measureValue;
        }


        /// <summary>
        /// Determines whether the specified position value is equal to other position value.
        /// </summary>
        /// <param name="value">The position value.</param>
        /// <param name="other">The other position value.</param>
        /// <returns><c>true</c> if the <paramref name="value"/> is equal to <paramref name="other"/> position value; otherwise, <c>false</c>.</returns>
        public bool Equals(DoubleMeasureValue<TMeasure> value, DoubleMeasureValue<TMeasure> other)
        {
            bool result = getBinaryFuncResult<bool>(value, other,
                (x, y) => invariantsAreEqual(x, y) || x.Equals(y),
                true,  false, false);

            return result;
        }

        /// <summary>
        /// Compares the specified position value to other position value and indicates whether the first is less than, the same, or greater than the second.
        /// </summary>
        /// <param name="value">The position value.</param>
        /// <param name="other">The other position value.</param>
        /// <returns>The value <c>-1</c> if the <paramref name="value"/> is less than the <paramref name="other"/> and the value <c>0</c> if the <paramref name="value"/> is the same as the <paramref name="other"/> and the value <c>1</c> if the <paramref name="value"/> is greater than the <paramref name="other"/> position value.</returns>
        public int CompareTo(DoubleMeasureValue<TMeasure> value, DoubleMeasureValue<TMeasure> other)
        {
            int result = getBinaryFuncResult<int>(value, other,
                (x, y) => invariantsAreEqual(x, y) ? 0 : x.CompareTo(y),
                0, -1, +1);

            return result;
        }

        /// <summary>
        /// Gets the hash code of the specified position value.
        /// </summary>
        /// <param name="value">The position value whose hash code needs to be gotten.</param>
        /// <returns>The hash code of the <paramref name="value"/>.</returns>
        public int GetHashCode(DoubleMeasureValue<TMeasure> value)
        {
            // Hashes the value in the default measure so that one quantity stored in different
            // measures hashes alike. Values that are equal only within epsilon can still hash
            // differently.
            int hashCode = Get(value, DefaultMeasure).GetHashCode();

            return hashCode;
        }

        /// <summary>
        /// Converts the specified position value to its string equivalent.
        /// </summary>
        /// <param name="value">The position value to convert to string.</param>
        /// <param name="format">The format.</param>
        /// <param name="formatProvider">The format provider.</param>
        /// <returns>The string that represents the <paramref name="value"/> formatted according to the <paramref name="format"/>.</returns>
        public string ToString(DoubleMeasureValue<TMeasure> value, string format = null, IFormatProvider formatProvider = null)
        {
            if (IsUnknown(value)) return UnknownString;

            return GetString(value, format, formatProvider);
        }

        /// <summary>
        /// Gets the position value in context of the default measure.
        /// </summary>
        /// <param name="value">The position value whose default one needs to be gotten.</param>
        /// <returns>The position value in context of the default measure.</returns>
        public DoubleMeasureValue<TMeasure> GetDefault(DoubleMeasureValue<TMeasure> value)
        {
            double defaultValue = Get(value, DefaultMeasure);
            DoubleMeasureValue<TMeasure> defaultMeasureValue = new DoubleMeasureValue<TMeasure>(defaultValue, DefaultMeasure);

            return defaultMeasureValue;
        }

        /// <summary>
        /// Gets the position value in context of the default measure regardless of the current one.
        /// </summary>
        /// <param name="value">The position value whose default one must be gotten regardless of the current one.</param>
        /// <returns>The position value in context of the default measure regardless of the current one.</returns>
        public DoubleMeasureValue<TMeasure> InterpretAsDefault(DoubleMeasureValue<TMeasure> value)
        {
            // Keeps the number and swaps the measure without converting, so 1 radian becomes 1
            // degree.
            DoubleMeasureValue<TMeasure> defaultMeasureValue = new DoubleMeasureValue<TMeasure>(value.InnerValue, DefaultMeasure);

            return defaultMeasureValue;
        }

        /// <summary>
        /// Determines whether the specified distance value is allowable for any distance measure.
        /// </summary>
        /// <param name="measureValue">The double-precision floating-point distance value.</param>
        /// <returns><c>true</c> if the <paramref name="measureValue"/> is allowable for any distance measure; otherwise, <c>false</c>.</returns>
        public bool ValueIsValid(double measureValue)
        {
            // Rejects negatives and NaN. The Equals call is used because the == operator treats
            // -0.0 as equal to 0, while Equals tells them apart.
            return measureValue > 0 || measureValue.Equals(0); // Avoid negative zero.
        }


        /// <summary>
        /// Gets the data that is necessary to serialize the specified position value.
        /// </summary>
        /// <param name="info">The serialization info to return serialization data.</param>
        /// <param name="value">The position value to serialize.</param>
        public void GetSerializationData(SerializationInfo info, DoubleMeasureValue<TMeasure> value)
        {
            // Only the inner number is written; the measure is not. On reading it is taken to be
            // in the default measure, so a value held in another measure changes meaning across a
            // round trip.
            info.AddValue(ValueSerializationName, value.InnerValue);
        }

        /// <summary>
        /// Gets the position value of measure by calling the measure's serialization constructor.
        /// </summary>
        /// <param name="info">The serialization info.</param>
        /// <returns>The position value that is deserialized from the serialization info.</returns>
        public DoubleMeasureValue<TMeasure> SerializationConstructor(SerializationInfo info)
        {
            double defaultValue = info.GetDouble(ValueSerializationName);
            DoubleMeasureValue<TMeasure> defaultMeasureValue = new DoubleMeasureValue<TMeasure>(defaultValue, DefaultMeasure);

            return defaultMeasureValue;
        }


        /// <summary>
        /// Reads the specified position value from its XML representation.
        /// </summary>
        /// <param name="reader">The XML reader.</param>
        /// <returns>The position value that is read from its XML representation.</returns>
        public DoubleMeasureValue<TMeasure> ReadXml(XmlReader reader)
        {
            // Like deserialization, the XML value is taken to be in the default measure.
            double defaultValue = reader.ReadElementContentAsDouble();
            DoubleMeasureValue<TMeasure> defaultMeasureValue = new DoubleMeasureValue<TMeasure>(defaultValue, DefaultMeasure);

            return defaultMeasureValue;
        }

        /// <summary>
        /// Writes the specified position value from to XML reprsentation.
        /// </summary>
        /// <param name="writer">The XML writer.</param>
        /// <param name="value">The position value to write.</param>
        public void WriteXml(XmlWriter writer, DoubleMeasureValue<TMeasure> value)
        {
            writer.WriteValue(value.InnerValue);
        }


        /// <summary>
        /// Determines whether the first specified position value is equal to the second position value.
        /// </summary>
        /// <param name="first">The first position value.</param>
        /// <param name="second">The second position value.</param>
        /// <returns><c>true</c> if the <paramref name="first"/> position value is equal to the <paramref name="second"/> one; otherwise, <c>false</c>.</returns>
        public bool OpEquality(DoubleMeasureValue<TMeasure> first, DoubleMeasureValue<TMeasure> second)
        {
            bool result = getBinaryFuncResult<bool>(first, second,
                (x, y) => invariantsAreEqual(x, y) || x == y,
                true, false, false);

            return result;
        }

        /// <summary>
        /// Determines whether the first specified position value is not equal to the second position value.
        /// </summary>
        /// <param name="first">The first position value.</param>
        /// <param name="second">The second position value.</param>
        /// <returns><c>true</c> if the <paramref name="first"/> position value is not equal to the <paramref name="second"/> one; otherwise, <c>false</c>.</returns>
        public bool OpInequality(DoubleMeasureValue<TMeasure> first, DoubleMeasureValue<TMeasure> second)
        {
            bool result = getBinaryFuncResult<bool>(first, second,
                (x, y) => !invariantsAreEqual(x, y) && x != y,
                false, true, true);

            return result;
        }

        /// <summary>
        /// Determines whether the first specified position value is less than the second position value.
        /// </summary>
        /// <param name="first">The first position value.</param>
        /// <param name="second">The second position value.</param>
        /// <returns><c>true</c> if the <paramref name="first"/> position value is less than the <paramref name="second"/> one; otherwise, <c>false</c>.</returns>
        public bool OpLessThan(DoubleMeasureValue<TMeasure> first, DoubleMeasureValue<TMeasure> second)
        {
            bool result = getBinaryFuncResult<bool>(first, second,
                (x, y) => !invariantsAreEqual(x, y) && x < y,
                false, true, false);

            return result;
        }

        /// <summary>
        /// Determines whether the first specified position value is less than or equal to the second position value.
        /// </summary>
        /// <param name="first">The first position value.</param>
        /// <param name="second">The second position value.</param>
        /// <returns><c>true</c> if the <paramref name="first"/> position value is less than or equal to the <paramref name="second"/> one; otherwise, <c>false</c>.</returns>
        public bool OpLessThanOrEqual(DoubleMeasureValue<TMeasure> first, DoubleMeasureValue<TMeasure> second)
        {
            bool result = getBinaryFuncResult<bool>(first, second,
                (x, y) => invariantsAreEqual(x, y) || x <= y,
                true, true, false);

            return result;
        }

        /// <summary>
        /// Determines whether the first specified position value is greater than the second position value.
        /// </summary>
        /// <param name="first">The first position value.</param>
        /// <param name="second">The second position value.</param>
        /// <returns><c>true</c> if the <paramref name="first"/> position value is greater than the <paramref name="second"/> one; otherwise, <c>false</c>.</returns>
        public bool OpGreaterThan(DoubleMeasureValue<TMeasure> first, DoubleMeasureValue<TMeasure> second)
        {
            bool result = getBinaryFuncResult<bool>(first, second,
                (x, y) => !invariantsAreEqual(x, y) && x > y,
                false, false, true);

            return result;
        }

        /// <summary>
        /// Determines whether the first specified position value is greater than or equal to the second position value.
        /// </summary>
        /// <param name="first">The first position value.</param>
        /// <param name="second">The second position value.</param>
        /// <returns><c>true</c> if the <paramref name="first"/> position value is greater than or equal to the <paramref name="second"/> one; otherwise, <c>false</c>.</returns>
        public bool OpGreaterThanOrEqual(DoubleMeasureValue<TMeasure> first, DoubleMeasureValue<TMeasure> second)
        {
            bool result = getBinaryFuncResult<bool>(first, second,
                (x, y) => invariantsAreEqual(x, y) || x >= y,
                true, false, true);

            return result;
        }

        /// <summary>
        /// Adds the specified position value to another one.
        /// </summary>
        /// <param name="first">The first position value.</param>
        /// <param name="second">The second position value.</param>
        /// <returns>The sum of the <paramref name="first"/> and <paramref name="second"/> position values.</returns>
        public DoubleMeasureValue<TMeasure> OpAddition(DoubleMeasureValue<TMeasure> first, DoubleMeasureValue<TMeasure> second)
        {
            DoubleMeasureValue<TMeasure> sum = getBinaryFuncResult(first, second,
                (x, y) => x + y);

            return sum;
        }

        /// <summary>
        /// Subtracts the specified position value from another one.
        /// </summary>
        /// <param name="first">The first position value.</param>
        /// <param name="second">The second position value.</param>
        /// <returns>The difference between the <paramref name="first"/> and <paramref name="second"/> position values.</returns>
        public DoubleMeasureValue<TMeasure> OpSubtraction(DoubleMeasureValue<TMeasure> first, DoubleMeasureValue<TMeasure> second)
        {
            DoubleMeasureValue<TMeasure> difference = getBinaryFuncResult(first, second,
                (x, y) => Math.Abs(x - y));

            return difference;
        }

        /// <summary>
        /// Multuplies the specified position value to another one.
        /// </summary>
        /// <param name="first">The first position value.</param>
        /// <param name="second">The second position value.</param>
        /// <returns>The product of the <paramref name="first"/> and <paramref name="second"/> position values.</returns>
        public DoubleMeasureValue<TMeasure> OpMultiply(DoubleMeasureValue<TMeasure> first, DoubleMeasureValue<TMeasure> second)
        {
            DoubleMeasureValue<TMeasure> product = getBinaryFuncResult(first, second,
                (x, y) => x * y);

            return product;
        }

        /// <summary>
        /// Divides the specified position value by another one.
        /// </summary>
        /// <param name="first">The first position value.</param>
        /// <param name="second">The second position value.</param>
        /// <returns>The quotient of the <paramref name="first"/> and <paramref name="second"/> position values.</returns>
        public DoubleMeasureValue<TMeasure> OpDivision(DoubleMeasureValue<TMeasure> first, DoubleMeasureValue<TMeasure> second)
        {
            DoubleMeasureValue<TMeasure> quotient = getBinaryFuncResult(first, second,
                (x, y) => x / y);

            return quotient;
        }

        /// <summary>
        /// Multuplies the specified position value to another one represented as double-precision floating-point number that is considered given in invariant context.
        /// </summary>
        /// <param name="first">The first position value.</param>
        /// <param name="secondInvariant">The second position value that is considered given in invariant context.</param>
        /// <returns>The product of the <paramref name="first"/> and <paramref name="secondInvariant"/> position values.</returns>
        public DoubleMeasureValue<TMeasure> OpMultiply(DoubleMeasureValue<TMeasure> first, double secondInvariant)
        {
            DoubleMeasureValue<TMeasure> product = getBinaryFuncResult(first, secondInvariant,
                (x, y) => x * y);

            return product;
        }

        /// <summary>
        /// Divides the specified position value by another one represented as double-precision floating-point number that is considered given in invariant context.
        /// </summary>
        /// <param name="first">The first position value.</param>
        /// <param name="secondInvariant">The second position value that is considered given in invariant context.</param>
        /// <returns>The quotient of the <paramref name="first"/> and <paramref name="secondInvariant"/> position values.</returns>
        public DoubleMeasureValue<TMeasure> OpDivision(DoubleMeasureValue<TMeasure> first, double secondInvariant)
        {
            DoubleMeasureValue<TMeasure> quotient = getBinaryFuncResult(first, secondInvariant,
                (x, y) => x / y);

            return quotient;
        }
    }
}
