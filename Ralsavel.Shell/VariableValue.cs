namespace Ralsavel.Shell
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Ralsavel.ObjectModel;
    using Ralsavel.Shell.GlobalContext;

    /// <summary>
    /// Represents the value and confidence factor of a variable with the possibility to explicitly convert it to its native type.
    /// </summary>
    public sealed class VariableValue : IEquatable<VariableValue>, ICloneable, IResettable
    {
        #region Private fields

        /// <summary>
        /// Message for the ArgumentException raised when an operand has no versions.
        /// </summary>
        private const string valueEmptyMessage = "Невозможно произвести операцию над значением с отсутствующими версиями.";

        private VariableType variableType;

        #endregion

        #region Private methods

        private void construct(IEnumerable<VariableVersion> versions)
        {
            // The version collection is owned by the linked variable when there is one, otherwise
            // by this value. Everything else here depends on which owner was chosen: the type, the
            // full precision factor and the factor mapping.
            if (!object.ReferenceEquals(LinkedVariable, null))
            {
                Versions = new VariableVersionCollection(LinkedVariable, versions);
            }
            else
            {
                Versions = new VariableVersionCollection(this, versions);
            }

            AggregateVersions();
        }

        private void construct(Variable linkedVariable, IEnumerable<VariableVersion> versions)
        {
            if (object.ReferenceEquals(linkedVariable, null))
            {
                throw new ArgumentNullException("linkedVariable");
            }

            LinkedVariable = linkedVariable;
            // A linked value takes its type from the variable, so the field stays null and the
            // VariableType property reads through LinkedVariable.
            variableType = null;
            construct(versions);
        }

        private void construct(VariableType variableType, IEnumerable<VariableVersion> versions)
        {
            if (object.ReferenceEquals(variableType, null))
            {
                throw new ArgumentNullException("variableType");
            }

            // An unlinked value needs its own type, so a null type is rejected above rather than
            // leaving VariableType null.
            LinkedVariable = null;
            this.variableType = variableType;
            construct(versions);
        }

        private void construct(VariableValue value, Variable linkedVariable)
        {
            // A value copied from a linked value links to the same variable. Only an unlinked
            // source carries its type over explicitly.
            if (object.ReferenceEquals(linkedVariable, null))
            {
                construct(value.VariableType, value.Versions);
            }
            else
            {
                construct(linkedVariable, value.Versions);
            }
        }

        private VariableValue convertValue(VariableType conversionType, checkConversionAction checkConversion, convertAction convert)
        {
            if (object.ReferenceEquals(conversionType, null))
            {
                throw new ArgumentNullException("conversionType");
            }

            // The conversion is validated before the empty check, so converting an empty value to
            // a disallowed type still fails.
            checkConversion(conversionType);
            if (Versions.Count == 0)
            {
                // An empty value converts to an empty value of the target type; no per-version
                // conversion runs.
                return new VariableValue(conversionType, Versions);
            }

            var versionList = new List<VariableVersion>(Versions.Count);

            object value;
            foreach (var version in Versions)
            {
                value = convert(conversionType, version.Value);
                // Each converted version keeps its original confidence factor.
                versionList.Add(new VariableVersion(value, version.ConfidenceFactor));
            }

            return new VariableValue(conversionType, versionList);
        }

        private static bool canConvert(VariableType typeFrom, VariableType typeTo, bool useImplicitConversion)
        {
            if (useImplicitConversion)
            {
                return typeFrom.CanImplicitConvert(typeTo);
            }
            else
            {
                return typeFrom.CanExplicitConvert(typeTo);
            }
        }

        private static void checkConvert(VariableType typeFrom, VariableType typeTo, bool useImplicitConversion)
        {
            if (useImplicitConversion)
            {
                typeFrom.CheckImplicitConversion(typeTo);
            }
            else
            {
                typeFrom.CheckExplicitConversion(typeTo);
            }
        }

        private static VariableValue convert(VariableValue valueFrom, VariableType typeTo, bool useImplicitConversion)
        {
            if (useImplicitConversion)
            {
                return valueFrom.ImplicitConvert(typeTo);
            }
            else
            {
                return valueFrom.ExplicitConvert(typeTo);
            }
        }

        private static VariableValue and(VariableValue value1, VariableValue value2)
        {
            return GetBinaryOperatorResult(value1, value2, GetBinaryOperation, VariableTypeContract.And);
        }

        private static VariableValue or(VariableValue value1, VariableValue value2)
        {
            return GetBinaryOperatorResult(value1, value2, GetBinaryOperation, VariableTypeContract.Or);
        }

        private static VariableValue xor(VariableValue value1, VariableValue value2)
        {
            return GetBinaryOperatorResult(value1, value2, GetBinaryOperation, VariableTypeContract.Xor);
        }

        private void addVersions(VariableValue value)
        {
            // Aggregation runs only when something was added, so adding an empty value leaves the
            // collection exactly as it was.
            if (value.Versions.Count > 0)
            {
                foreach (var version in value.Versions)
                {
                    Versions.Add(version);
                }

                AggregateVersions();
            }
        }

        private ConfidenceFactor getFullPrecisionFactor()
        {
            // A linked value uses its variable's full precision factor. An unlinked one uses the
            // global one.
            if (!object.ReferenceEquals(LinkedVariable, null))
            {
                return LinkedVariable.FullPrecisionFactor;
            }

            return ConfidenceFactorGlobalContext.FullPrecisionFactor;
        }

        private object getCorrectValue(object value)
        {
            var customValue = VariableType.GetCustomValue(value, getFullPrecisionFactor());
            return customValue.GetValue();
        }

        private VariableVersion getFirstVersion(object value)
        {
            // The raw argument is passed through the type's custom value first, so the lookup
            // compares against the normalized form rather than the argument as given. Only the
            // first matching version is returned, or null.
            var newValue = getCorrectValue(value);
            // Each stored Value has Equals called on it, so a version whose Value is null would
            // throw here.
            var result = Versions.FirstOrDefault(version => version.Value.Equals(newValue));
            return result;
        }

        private void processVersionsTransaction()
        {
            Versions.SaveCheckpoint();
        }

        private ConfidenceFactor getCorrectConfidenceFactor(ConfidenceFactor confidenceFactor)
        {
            // An unlinked value takes factors as given. A linked one maps them through its
            // environment.
            if (object.ReferenceEquals(LinkedVariable, null))
            {
                return confidenceFactor;
            }

            return LinkedVariable.Environment.GetCurrentConfidenceFactor(confidenceFactor);
        }

        /// <summary>
        /// Folds the factors of all versions with the selected strategy's aggregation, for example
        /// Aggregation(Aggregation(a, b), c) for three versions. An empty sequence yields Unknown.
        /// </summary>
        private static ConfidenceFactor aggregateConfidenceFactors(IEnumerable<VariableVersion> versions)
        {
            var strategy = ConfidenceStrategyGlobalContext.CurrentContext.SelectedStrategy;
            var result = ConfidenceFactor.Unknown;
            foreach (var version in versions)
            {
                // Unknown is also used as the "nothing accumulated yet" marker. So whenever the
                // running result is Unknown, whether from the start, from a version whose own
                // factor is Unknown, or from an aggregation that produced Unknown, the next
                // version's factor replaces it instead of being aggregated with it.
                if (result != ConfidenceFactor.Unknown)
                {
                    result = strategy.Aggregation(result, version.ConfidenceFactor);
                }
                else
                {
                    result = version.ConfidenceFactor;
                }
            }

            return result;
        }

        private static VariableValue getBooleanValueWithAggregatedCF(VariableValue value, bool boolValue)
        {
            var confidenceFactor = aggregateConfidenceFactors(value.Versions);
            return Create(VariableTypeGlobalCollection.CurrentContext["Boolean"], boolValue,
                confidenceFactor);
        }

        private static VariableValue getEqualsResultValue(VariableValue value1, VariableValue value2, bool isEquals)
        {
            // The operands are compared with ReferenceEquals throughout this class because == and
            // != here return a VariableValue, not a bool. Writing "value1 == null" inside the
            // class would call this operator again instead of testing the reference.
            if (object.ReferenceEquals(value1, null) && object.ReferenceEquals(value2, null))
            {
                // When both sides are null there are no factors to aggregate. The bool goes
                // through the implicit conversion, so the result carries the full precision
                // factor.
                return isEquals;
            }

            if (object.ReferenceEquals(value1, null))
            {
                // Comparing a null with a non-null value needs no type conversion. The answer is
                // fixed (false for ==, true for !=), and it is weighted by the aggregated factor
                // of the non-null side. If that side has no versions, the factor is Unknown.
                return getBooleanValueWithAggregatedCF(value2, !isEquals);
            }

            if (object.ReferenceEquals(value2, null))
            {
                return getBooleanValueWithAggregatedCF(value1, !isEquals);
            }

            // Null operands are handled above because ConvertValues, used by
            // GetBinaryOperatorResult, throws ArgumentNullException. Every other binary operator
            // therefore throws on a null operand, while == and != return a result.
            return GetBinaryOperatorResult(value1, value2, GetCompareOperation,
                isEquals ? VariableTypeContract.Equals : VariableTypeContract.NotEquals);
        }

        /// <summary>
        /// A null name means the operation reported no type, so the caller falls back with ??.
        /// </summary>
        private static VariableType getVariableType(string variableTypeName)
        {
            if (object.ReferenceEquals(variableTypeName, null))
            {
                return null;
            }

            return VariableTypeGlobalCollection.CurrentContext[variableTypeName];
        }

        #endregion

        #region Public delegates

        /// <summary>
        /// Represents a binary operation.
        /// </summary>
        /// <typeparam name="T1">The type of the first value in the binary operation.</typeparam>
        /// <typeparam name="T2">The type of the second value in the binary operation.</typeparam>
        /// <typeparam name="TResult">The type of the result variable.</typeparam>
        /// <param name="obj1">The first value.</param>
        /// <param name="obj2">The second value.</param>
        /// <param name="variableType">The type of the result.</param>
        /// <returns>A value of the specified type.</returns>
        public delegate TResult BinaryOperation<in T1, in T2, out TResult>(T1 obj1, T2 obj2, out string variableType);

        /// <summary>
        /// Represents an unary operation.
        /// </summary>
        /// <typeparam name="T">Тип значения в унарной операции.</typeparam>
        /// <typeparam name="TResult">Тип результирующей переменной.</typeparam>
        /// <param name="obj">Значение.</param>
        /// <param name="variableType">Тип результата.</param>
        /// <returns>Значение заданного типа.</returns>
        public delegate TResult UnaryOperation<in T, out TResult>(T obj, out string variableType);

        #endregion

        #region Private delegates

        private delegate void checkConversionAction(VariableType conversionType);

        private delegate object convertAction(VariableType conversionType, object value);

        #endregion

        #region Public properties

        /// <summary>
        /// Represents a variable that is associated with the value. This property can be null.
        /// </summary>
        public Variable LinkedVariable { get; private set; }

        /// <summary>
        /// A collection of value versions.
        /// </summary>
        public VariableVersionCollection Versions { get; private set; }

        /// <summary>
        /// Represents the best version of the value.
        /// </summary>
        public VariableVersion BestVersion
        {
            get
            {
                return Versions.BestVersion;
            }
        }

        /// <summary>
        /// The confidence factor of the value with the highest priority version.
        /// </summary>
        public ConfidenceFactor BestConfidenceFactor
        {
            get
            {
                // A value with no versions reports Unknown, not a zero factor.
                if (!object.ReferenceEquals(BestVersion, null))
                {
                    return BestVersion.ConfidenceFactor;
                }
                else
                {
                    return ConfidenceFactor.Unknown;
                }
            }
        }

        /// <summary>
        /// Alias for BestConfidenceFactor.
        /// </summary>
        public ConfidenceFactor CF
        {
            get
            {
                return BestConfidenceFactor;
            }
        }

        /// <summary>
        /// The value of the variable with the highest priority version. Returns null if the variable has no versions of its value.
        /// </summary>
        public object BestValue
        {
            get
            {
                // The best value is null both when there are no versions and when the best version
                // stores null.
                if (!object.ReferenceEquals(BestVersion, null))
                {
                    return BestVersion.Value;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// The value type of the value.
        /// </summary>
        public VariableType VariableType
        {
            get
            {
                // The linked variable's type always wins over the stored field.
                if (!object.ReferenceEquals(LinkedVariable, null))
                {
                    return LinkedVariable.VariableType;
                }
                else
                {
                    return variableType;
                }
            }
        }

        #endregion

        #region Internal methods

        internal void AddVersionsInternal(VariableValue value, bool doTransaction)
        {
            if (object.ReferenceEquals(value, null))
            {
                throw new ArgumentNullException("value");
            }

            // Passing false lets a caller add several values under a checkpoint it has already
            // saved, instead of one checkpoint per addition.
            if (doTransaction)
            {
                processVersionsTransaction();
            }

            addVersions(value);
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Represents a copy constructor of the VariableValue type.
        /// </summary>
        /// <param name="value">The initial value.</param>
        public VariableValue(VariableValue value)
        {
            if (object.ReferenceEquals(value, null))
            {
                throw new ArgumentNullException("value");
            }

            construct(value, value.LinkedVariable);
        }

        internal VariableValue(VariableType variableType, IEnumerable<VariableVersion> versions = null)
        {
            construct(variableType, versions);
        }

        internal VariableValue(VariableType variableType, params VariableVersion[] versions)
        {
            construct(variableType, versions);
        }

        internal VariableValue(Variable linkedVariable, IEnumerable<VariableVersion> versions = null)
        {
            construct(linkedVariable, versions);
        }

        internal VariableValue(Variable linkedVariable, params VariableVersion[] versions)
        {
            construct(linkedVariable, versions);
        }

        internal VariableValue(VariableValue value, Variable linkedVariable)
        {
            if (object.ReferenceEquals(value, null))
            {
                throw new ArgumentNullException("value");
            }

            construct(value, linkedVariable);
        }

        #endregion

        #region Type conversion operators

        /// <summary>
        /// Implicit cast from long to VariableValue.
        /// </summary>
        /// <param name="obj">A variable of type long.</param>
        /// <returns>VariableValue object, containing a long integer.</returns>
        public static implicit operator VariableValue(long obj)
        {
            // The numeric, bool, string, date and span conversions all create unlinked values
            // carrying the global full precision factor.
            return Create(VariableTypeGlobalCollection.CurrentContext["Integer"], obj);
        }

        /// <summary>
        /// Implicit cast from double to VariableValue.
        /// </summary>
        /// <param name="obj">A variable of type double.</param>
        /// <returns>VariableValue object, containing a double real number.</returns>
        public static implicit operator VariableValue(double obj)
        {
            return Create(VariableTypeGlobalCollection.CurrentContext["Real"], obj);
        }

        /// <summary>
        /// Implicit cast from string to VariableValue.
        /// </summary>
        /// <param name="obj">A variable of type string.</param>
        /// <returns>VariableValue object, containing a string.</returns>
        public static implicit operator VariableValue(string obj)
        {
            // A null string converts to a null reference, not to a value with no versions.
            if (!object.ReferenceEquals(obj, null))
            {
                return Create(VariableTypeGlobalCollection.CurrentContext["String"], obj);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Implicit cast from bool to VariableValue.
        /// </summary>
        /// <param name="obj">A variable of type bool.</param>
        /// <returns>VariableValue object, containing a boolean value.</returns>
        public static implicit operator VariableValue(bool obj)
        {
            return Create(VariableTypeGlobalCollection.CurrentContext["Boolean"], obj);
        }

        /// <summary>
        /// Implicit cast from decimal to VariableValue.
        /// </summary>
        /// <param name="obj">A variable of type decimal.</param>
        /// <returns>VariableValue object, containing a decimal.</returns>
        public static implicit operator VariableValue(decimal obj)
        {
            return Create(VariableTypeGlobalCollection.CurrentContext["Decimal"], obj);
        }

        /// <summary>
        /// Implicit cast from DateTime to VariableValue.
        /// </summary>
        /// <param name="obj">A variable of type DateTime.</param>
        /// <returns>VariableValue object, containing a DateTime object.</returns>
        public static implicit operator VariableValue(DateTime obj)
        {
            return Create(VariableTypeGlobalCollection.CurrentContext["DateTime"], obj);
        }

        /// <summary>
        /// Implicit cast from TimeSpan to VariableValue.
        /// </summary>
        /// <param name="obj">A variable of type TimeSpan.</param>
        /// <returns>VariableValue object, containing a TimeSpan object.</returns>
        public static implicit operator VariableValue(TimeSpan obj)
        {
            return Create(VariableTypeGlobalCollection.CurrentContext["TimeSpan"], obj);
        }

        // object to native conversion

        /// <summary>
        /// Explicit cast of VariableValue object to long. The function is only valid if the variable can be converted into an object of the corresponding type.
        /// </summary>
        /// <param name="obj">A VariableValue object of any type.</param>
        /// <returns>Long integer value, containing a native type of the variable.</returns>
        public static explicit operator long(VariableValue obj)
        {
            // A null operand throws NullReferenceException here. Only the string conversion maps
            // null to null.
            return obj.GetBestValue<long>();
        }

        /// <summary>
        /// Explicit cast of VariableValue object to double. The function is only valid if the variable can be converted into an object of the corresponding type.
        /// </summary>
        /// <param name="obj">A VariableValue object of any type.</param>
        /// <returns>Double real number, containing a native type of the variable.</returns>
        public static explicit operator double(VariableValue obj)
        {
            return obj.GetBestValue<double>();
        }

        /// <summary>
        /// Explicit cast of VariableValue object to string. The function is only valid if the variable can be converted into an object of the corresponding type.
        /// </summary>
        /// <param name="obj">A VariableValue object of any type.</param>
        /// <returns>String, containing a native type of the variable.</returns>
        public static explicit operator string(VariableValue obj)
        {
            if (!object.ReferenceEquals(obj, null))
            {
                return obj.GetBestValue<string>();
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Explicit cast of VariableValue object to bool. The function is only valid if the variable can be converted into an object of the corresponding type.
        /// </summary>
        /// <param name="obj">A VariableValue object of any type.</param>
        /// <returns>Boolean value, containing a native type of the variable.</returns>
        public static explicit operator bool(VariableValue obj)
        {
            return obj.GetBestValue<bool>();
        }

        /// <summary>
        /// Explicit cast of VariableValue object to decimal. The function is only valid if the variable can be converted into an object of the corresponding type.
        /// </summary>
        /// <param name="obj">A VariableValue object of any type.</param>
        /// <returns>Decimal value, containing a native type of the variable.</returns>
        public static explicit operator decimal(VariableValue obj)
        {
            return obj.GetBestValue<decimal>();
        }

        /// <summary>
        /// Explicit cast of VariableValue object to DateTime. The function is only valid if the variable can be converted into an object of the corresponding type.
        /// </summary>
        /// <param name="obj">A VariableValue object of any type.</param>
        /// <returns>DateTime object, containing a native type of the variable.</returns>
        public static explicit operator DateTime(VariableValue obj)
        {
            return obj.GetBestValue<DateTime>();
        }

        /// <summary>
        /// Explicit cast of VariableValue object to TimeSpan. The function is only valid if the variable can be converted into an object of the corresponding type.
        /// </summary>
        /// <param name="obj">A VariableValue object of any type.</param>
        /// <returns>TimeSpan object, containing a native type of the variable.</returns>
        public static explicit operator TimeSpan(VariableValue obj)
        {
            return obj.GetBestValue<TimeSpan>();
        }

        /// <summary>
        /// Implicit cast of VariableCustomValue object to VariableValue. The confidence factor of the value is preserved during the conversion.
        /// </summary>
        /// <param name="obj">A VariableCustomValue object of any type.</param>
        /// <returns>A new VariableValue object with one version.</returns>
        public static implicit operator VariableValue(VariableCustomValue obj)
        {
            if (!object.ReferenceEquals(obj, null))
            {
                // Unlike the primitive conversions, this keeps the custom value's own factor.
                return Create(obj.GetVariableType(), obj.GetValue(), obj.GetConfidenceFactor());
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Explicit cast of VariableValue object to variable custom value object. The function only takes the best version of the value.
        /// </summary>
        /// <param name="obj">A VariableValue object of any type.</param>
        /// <returns>VariableCustomValue object, containing the highest-priority version of the variable value.</returns>
        public static explicit operator VariableCustomValue(VariableValue obj)
        {
            if (!object.ReferenceEquals(obj, null))
            {
                // Only the best version survives, so other versions are dropped. An empty value
                // passes a null value with the Unknown factor.
                return obj.VariableType.GetCustomValue(obj.BestValue, obj.BestConfidenceFactor);
            }
            else
            {
                return null;
            }
        }

        #endregion

        #region Arithmetical, bitset and logical operations

        /// <summary>
        /// Adds two values.
        /// </summary>
        /// <param name="value1">The first value to add.</param>
        /// <param name="value2">The second value to add.</param>
        /// <returns>A new value - the result of the operation.</returns>
        public static VariableValue operator +(VariableValue value1, VariableValue value2)
        {
            return GetBinaryOperatorResult(value1, value2, GetBinaryOperation, VariableTypeContract.Add);
        }

        /// <summary>
        /// A binary operation that returns a variable that is the result of the logical "and" operation over values of two variables.
        /// </summary>
        /// <param name="value1">The first value of the operation.</param>
        /// <param name="value2">The second value of the operation.</param>
        /// <returns>A new value - the result of the operation.</returns>
        public static VariableValue operator &(VariableValue value1, VariableValue value2)
        {
            return and(value1, value2);
        }

        /// <summary>
        /// An operation that returns a variable that is the result of arithmetical division of the first value by the second one.
        /// </summary>
        /// <param name="value1">The value to be divided.</param>
        /// <param name="value2">A divider.</param>
        /// <returns>A new value - the result of the operation.</returns>
        public static VariableValue operator /(VariableValue value1, VariableValue value2)
        {
            return GetBinaryOperatorResult(value1, value2, GetBinaryOperation, VariableTypeContract.Divide);
        }

        /// <summary>
        /// A binary operation that returns a variable that is the result of calculating the remainder of integer division of the first variable value by the second one.
        /// </summary>
        /// <param name="value1">The value to be divided.</param>
        /// <param name="value2">A divider.</param>
        /// <returns>A new value - the result of the operation.</returns>
        public static VariableValue operator %(VariableValue value1, VariableValue value2)
        {
            return GetBinaryOperatorResult(value1, value2, GetBinaryOperation, VariableTypeContract.Mod);
        }

        /// <summary>
        /// A binary operation that returns a variable that is the result of arithmetical multiplication of the values of two variables.
        /// </summary>
        /// <param name="value1">The first value to multiply.</param>
        /// <param name="value2">The second value to multiply.</param>
        /// <returns>A new value - the result of the operation.</returns>
        public static VariableValue operator *(VariableValue value1, VariableValue value2)
        {
            return GetBinaryOperatorResult(value1, value2, GetBinaryOperation, VariableTypeContract.Mult);
        }

        /// <summary>
        /// A binary operation that returns a variable that is the result of the logical "or" operation over values of two variables.
        /// </summary>
        /// <param name="value1">The first value of the operation.</param>
        /// <param name="value2">The second value of the operation.</param>
        /// <returns>A new value - the result of the operation.</returns>
        public static VariableValue operator |(VariableValue value1, VariableValue value2)
        {
            return or(value1, value2);
        }

        /// <summary>
        /// A binary operation that returns a variable that is the result of the arithmetical subtraction of the second value from the first one.
        /// </summary>
        /// <param name="value1">The minuend.</param>
        /// <param name="value2">The subtrahend.</param>
        /// <returns>A new value - the result of the operation.</returns>
        public static VariableValue operator -(VariableValue value1, VariableValue value2)
        {
            return GetBinaryOperatorResult(value1, value2, GetBinaryOperation, VariableTypeContract.Subtract);
        }

        /// <summary>
        /// A binary operation that returns a variable that is the result of the logical "XOR" operation over the values of two variables.
        /// </summary>
        /// <param name="value1">The first value of the operation.</param>
        /// <param name="value2">The second value of the operation.</param>
        /// <returns>A new value - the result of the operation.</returns>
        public static VariableValue operator ^(VariableValue value1, VariableValue value2)
        {
            return xor(value1, value2);
        }

        /// <summary>
        /// A binary operation that returns a variable that is the result of the comparison ("greater than") of the first value with the second one.
        /// </summary>
        /// <param name="value1">The first value in the comparison.</param>
        /// <param name="value2">The second value in the comparison.</param>
        /// <returns>A new value - the result of the operation. Always a boolean variable.</returns>
        public static VariableValue operator >(VariableValue value1, VariableValue value2)
        {
            return GetBinaryOperatorResult(value1, value2, GetCompareOperation, VariableTypeContract.Above);
        }

        /// <summary>
        /// A binary operation that returns a variable that is the result of the comparison ("greater than or equals") of the first value with the second one.
        /// </summary>
        /// <param name="value1">The first value in the comparison.</param>
        /// <param name="value2">The second value in the comparison.</param>
        /// <returns>A new value - the result of the operation. Always a boolean variable.</returns>
        public static VariableValue operator >=(VariableValue value1, VariableValue value2)
        {
            return GetBinaryOperatorResult(value1, value2, GetCompareOperation, VariableTypeContract.AboveOrEquals);
        }

        /// <summary>
        /// A binary operation that returns a variable that is the result of the comparison ("equals to") of the first value with the second one.
        /// </summary>
        /// <param name="value1">The first value in the comparison.</param>
        /// <param name="value2">The second value in the comparison.</param>
        /// <returns>A new value - the result of the operation. Always a boolean variable.</returns>
        public static VariableValue operator ==(VariableValue value1, VariableValue value2)
        {
            return getEqualsResultValue(value1, value2, true);
        }

        /// <summary>
        /// A binary operation that returns a variable that is the result of the comparison ("less than") of the first value with the second one.
        /// </summary>
        /// <param name="value1">The first value in the comparison.</param>
        /// <param name="value2">The second value in the comparison.</param>
        /// <returns>A new value - the result of the operation. Always a boolean variable.</returns>
        public static VariableValue operator <(VariableValue value1, VariableValue value2)
        {
            return GetBinaryOperatorResult(value1, value2, GetCompareOperation, VariableTypeContract.Less);
        }

        /// <summary>
        /// A binary operation that returns a variable that is the result of the comparison ("less than or equals") of the first value with the second one.
        /// </summary>
        /// <param name="value1">The first value in the comparison.</param>
        /// <param name="value2">The second value in the comparison.</param>
        /// <returns>A new value - the result of the operation. Always a boolean variable.</returns>
        public static VariableValue operator <=(VariableValue value1, VariableValue value2)
        {
            return GetBinaryOperatorResult(value1, value2, GetCompareOperation, VariableTypeContract.LessOrEquals);
        }

        /// <summary>
        /// A binary operation that returns a variable that is the result of the comparison ("not equals") of the first value with the second one.
        /// </summary>
        /// <param name="value1">The first value in the comparison.</param>
        /// <param name="value2">The second value in the comparison.</param>
        /// <returns>A new value - the result of the operation. Always a boolean variable.</returns>
        public static VariableValue operator !=(VariableValue value1, VariableValue value2)
        {
            return getEqualsResultValue(value1, value2, false);
        }

        /// <summary>
        /// An operation of bitwise shifting the value of a variable number of bit positions to the left.
        /// </summary>
        /// <param name="value1">A value to be shifted.</param>
        /// <param name="value2">A number of bits to shift the value by.</param>
        /// <returns>A new value - the result of the operation.</returns>
        public static VariableValue operator <<(VariableValue value1, int value2)
        {
            // The shift amount is bound before the type is known, so the type is looked up only
            // when the operator runs.
            return GetUnaryOperatorResult(value1, GetShiftOperationFunc(value2), VariableTypeContract.LeftShift);
        }

        /// <summary>
        /// An operation of bitwise shifting the value of a variable number of bit positions to the right.
        /// </summary>
        /// <param name="value1">A value to be shifted.</param>
        /// <param name="value2">A number of bits to shift the value by.</param>
        /// <returns>A new value - the result of the operation.</returns>
        public static VariableValue operator >>(VariableValue value1, int value2)
        {
            return GetUnaryOperatorResult(value1, GetShiftOperationFunc(value2), VariableTypeContract.RightShift);
        }

        /// <summary>
        /// An unary operation of bitwise NOT over a value of a variable.
        /// </summary>
        /// <param name="value">A value.</param>
        /// <returns>A new value - the result of the operation.</returns>
        public static VariableValue operator ~(VariableValue value)
        {
            return GetUnaryOperatorResult(value, GetUnaryOperation, VariableTypeContract.Complement);
        }

        /// <summary>
        /// An unary decrement operator.
        /// </summary>
        /// <param name="value">A value to be decremented.</param>
        /// <returns>A new value - the decremented value (value - 1).</returns>
        public static VariableValue operator --(VariableValue value)
        {
            return GetUnaryOperatorResult(value, GetUnaryOperation, VariableTypeContract.Dec);
        }

        /// <summary>
        /// An unary increment operator.
        /// </summary>
        /// <param name="value">A value to be incremented.</param>
        /// <returns>A new value - the incremented value (value + 1).</returns>
        public static VariableValue operator ++(VariableValue value)
        {
            // This returns a new value and leaves the operand untouched. C# assigns the result
            // back to the variable for x++ and ++x.
            return GetUnaryOperatorResult(value, GetUnaryOperation, VariableTypeContract.Inc);
        }

        /// <summary>
        /// An unary operation of taking the opposite value of the specified value.
        /// </summary>
        /// <param name="value">A value.</param>
        /// <returns>A new value - the result of the operation.</returns>
        public static VariableValue operator -(VariableValue value)
        {
            return GetUnaryOperatorResult(value, GetUnaryOperation, VariableTypeContract.Minus);
        }

        /// <summary>
        /// An unary operation that returns the boolean value of the operand, converted into logical "False" (e.g. 0, 0.0, false).
        /// </summary>
        /// <param name="value">A boolean value.</param>
        /// <returns>A boolean value - the result of the operation.</returns>
        public static bool operator false(VariableValue value)
        {
            // Only the best version decides the truth value; all other versions and all factors
            // are ignored. C# also calls this operator for && on this type: when it returns true,
            // the left operand is returned without evaluating the right one.
            return (bool) GetUnaryOperatorResult(value, GetPredicateOperation, VariableTypeContract.False).BestVersion.Value;
        }

        /// <summary>
        /// An unary operation that returns the logical "not" operation over the operand variable.
        /// </summary>
        /// <param name="value">A value.</param>
        /// <returns>A new value - the result of the operation.</returns>
        public static VariableValue operator !(VariableValue value)
        {
            return GetUnaryOperatorResult(value, GetPredicateOperation, VariableTypeContract.Neg);
        }

        /// <summary>
        /// An unary operation that returns the boolean value of the operand, converted into logical "True" (e.g. 1, 0.1, true).
        /// </summary>
        /// <param name="value">A boolean value.</param>
        /// <returns>A boolean value - the result of the operation.</returns>
        public static bool operator true(VariableValue value)
        {
            // Only the best version is consulted. C# calls this operator for || on this type: when
            // it returns true, the left operand is returned without evaluating the right one. An
            // "if" on a VariableValue, including the result of ==, also goes through here.
            return (bool) GetUnaryOperatorResult(value, GetPredicateOperation, VariableTypeContract.True).BestVersion.Value;
        }

        #endregion

        #region Indexer property

        /// <summary>
        /// An operation of getting an item by a zero-based index.
        /// </summary>
        /// <param name="indexes">Parameter indexes.</param>
        /// <returns>An element of the set/string</returns>
        public VariableValue this[params object[] indexes]
        {
            get
            {
                // Indexing applies to every version, and each version keeps its factor in the
                // result.
                return GetUnaryOperatorResult(this, GetThisGetOperationFunc(indexes), VariableTypeContract.This);
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Retrieves the value of the variable with the highest versions priority.
        /// </summary>
        /// <typeparam name="T">The native type of the value.</typeparam>
        /// <returns>The value of the variable with the specified native type.</returns>
        public T GetBestValue<T>()
        {
            if (!object.ReferenceEquals(BestVersion, null))
            {
                // This is an unboxing cast, so T must match the stored type exactly. For example,
                // a version holding a long read as double throws InvalidCastException.
                return (T) BestVersion.Value;
            }
            else
            {
                // With no versions this returns default(T). An empty value therefore reads as 0,
                // false or null, indistinguishable from a stored default.
                return default(T);
            }
        }

        /// <summary>
        /// Adds the value version to the variable value.
        /// </summary>
        /// <param name="version">The version to add.</param>
        public void Include(VariableVersion version)
        {
            if (object.ReferenceEquals(version, null))
            {
                throw new ArgumentNullException("version");
            }

            // The checkpoint is saved before the change so that it can be rolled back. Aggregation
            // runs after the add so the collection reflects the new version.
            processVersionsTransaction();
            Versions.Add(version);
            AggregateVersions();
        }

        /// <summary>
        /// Adds a version of value to the variable value.
        /// </summary>
        /// <param name="value">The value of the version in its default type.</param>
        /// <param name="confidenceFactor">The confidence factor of version.</param>
        public void Include(object value, ConfidenceFactor confidenceFactor)
        {
            // The version is bound to the linked variable, which may be null for an unlinked
            // value.
            var version = new VariableVersion(value, confidenceFactor, LinkedVariable);
            Include(version);
        }

        /// <summary>
        /// Includes a value of a variable.
        /// </summary>
        /// <param name="value">A custom value object.</param>
        public void Include(VariableCustomValue value)
        {
            if (object.ReferenceEquals(value, null))
            {
                throw new ArgumentNullException("value");
            }

            Include(value.GetValue(), value.GetConfidenceFactor());
        }

        /// <summary>
        /// Adds multiple value versions to the variable value.
        /// </summary>
        /// <param name="value">The variable value to add.</param>
        public void Include(VariableValue value)
        {
            AddVersionsInternal(value, true);
        }

        /// <summary>
        /// Specify a new value to the variable instead of the old one. Clears all previous versions of the value.
        /// </summary>
        /// <param name="value">A new variable value.</param>
        public void Set(VariableValue value)
        {
            if (object.ReferenceEquals(value, null))
            {
                throw new ArgumentNullException("value");
            }

            // A single checkpoint covers both the clear and the additions, so one rollback
            // restores the previous versions. When value has no versions, addVersions skips
            // aggregation and the result is simply empty.
            processVersionsTransaction();
            Versions.Clear();
            addVersions(value);
        }

        /// <summary>
        /// Removes a version of a value from the variable value.
        /// </summary>
        /// <param name="value">The value of the variable to remove.</param>
        /// <returns>Whether the version had been removed or not.</returns>
        public bool Exclude(object value)
        {
            var firstItem = getFirstVersion(value);
            if (!object.ReferenceEquals(firstItem, null))
            {
                processVersionsTransaction();
                return Versions.Remove(firstItem);
            }

            return false;
        }

        /// <summary>
        /// Excludes a value from the variable, keeping the specified confidence factor.
        /// </summary>
        /// <param name="value">A value in its native type.</param>
        /// <param name="confidenceFactor">The confidence factor to keep.</param>
        /// <returns>Whether the operation has been successful.</returns>
        public bool Exclude(object value, ConfidenceFactor confidenceFactor)
        {
            // Excluding at full precision is a full removal of the version. Any other factor is
            // handed to the collection's partial exclusion.
            var fullPrecisionFactor = getFullPrecisionFactor();
            if (confidenceFactor == fullPrecisionFactor)
            {
                return Exclude(value);
            }

            var firstItem = getFirstVersion(value);
            if (!object.ReferenceEquals(firstItem, null))
            {
                // The checkpoint is saved only when a matching version exists, so calls that
                // change nothing create no checkpoint.
                processVersionsTransaction();
                Versions.Exclude(firstItem, confidenceFactor);
                // This returns true whenever a matching version was found, whatever
                // Versions.Exclude does with it.
                return true;
            }

            return false;
        }

        /// <summary>
        /// Excludes a specified value from the variable value.
        /// </summary>
        /// <param name="value">The value to exclude.</param>
        /// <returns>True - if the value has been successfully excluded, otherwise - False.</returns>
        public bool Exclude(VariableCustomValue value)
        {
            return Exclude(value.GetValue(), value.GetConfidenceFactor());
        }

        /// <summary>
        /// Removes a version of the value with the specified confidence factor from the variable value. Does not take the full precision factor into account for the specified confidence factor.
        /// </summary>
        /// <param name="value">A native .NET object.</param>
        /// <param name="confidenceFactor">The preferred confidence factor of the variable version.</param>
        /// <returns>True - if the version had been removed, False - otherwise.</returns>
        public bool Remove(object value, ConfidenceFactor confidenceFactor)
        {
            // When the value is linked, the factor is first mapped through the environment's
            // current factor, so the probe version can match versions stored with that mapping.
            var version = new VariableVersion(value, getCorrectConfidenceFactor(confidenceFactor), Versions);
            if (Versions.Contains(version))
            {
                processVersionsTransaction();
                return Versions.Remove(version);
            }

            return false;
        }

        /// <summary>
        /// Removes a value with the specified confidence factor from the variable value. Does not take the full precision factor into account for the specified confidence factor.
        /// </summary>
        /// <param name="value">A native .NET object.</param>
        /// <returns>True - if the version had been removed, False - otherwise.</returns>
        public bool Remove(VariableCustomValue value)
        {
            if (object.ReferenceEquals(value, null))
            {
                throw new ArgumentNullException("value");
            }

            // The custom value's factor is mapped the same way as in the other Remove overload.
            // The match relies on VariableVersion.Equals accepting a custom value.
            var newValue = value.GetVariableType().GetCustomValue(value.GetValue(), getCorrectConfidenceFactor(value.GetConfidenceFactor()));
            var item = Versions.FirstOrDefault(version => version.Equals(newValue));
            if (!object.ReferenceEquals(item, null))
            {
                processVersionsTransaction();
                return Versions.Remove(item);
            }

            return false;
        }

        /// <summary>
        /// Calls the Update method for each version of the value.
        /// </summary>
        public void Update()
        {
            Versions.Update();
        }

        /// <summary>
        /// Calls the Aggregate method for each version of the value.
        /// </summary>
        public void AggregateVersions()
        {
            Versions.AggregateVersions();
        }

        /// <summary>
        /// Determines whether the value is known or not.
        /// </summary>
        /// <returns>Whether the value is known or not.</returns>
        public bool IsKnown()
        {
            return Versions.IsKnown();
        }

        #region Conversion methods

        /// <summary>
        /// Returns a new value converted explicitly into the specified type.
        /// </summary>
        /// <param name="conversionType">The type to convert the note to.</param>
        /// <returns>A new value converted into the specified type.</returns>
        public VariableValue ExplicitConvert(VariableType conversionType)
        {
            return convertValue(conversionType, (ctype) => VariableType.CheckExplicitConversion(ctype), (ctype, value) => VariableType.ExplicitConvert(ctype, value));
        }

        /// <summary>
        /// Converts explicitly the note to the value of the type with the specified name.
        /// </summary>
        /// <param name="conversionType">The type to convert the note to.</param>
        /// <returns>A new value converted into the specified type.</returns>
        public VariableValue ExplicitConvert(string conversionType)
        {
            if (object.ReferenceEquals(conversionType, null))
            {
                throw new ArgumentNullException("conversionType");
            }

            return ExplicitConvert(VariableTypeGlobalCollection.CurrentContext[conversionType]);
        }

        /// <summary>
        /// Converts implicitly the note to the value of the specified type.
        /// </summary>
        /// <param name="conversionType">The type to convert the note to.</param>
        /// <returns>A new value converted into the specified type.</returns>
        public VariableValue ImplicitConvert(VariableType conversionType)
        {
            return convertValue(conversionType, (ctype) => VariableType.CheckImplicitConversion(ctype), (ctype, value) => VariableType.ImplicitConvert(ctype, value));
        }

        /// <summary>
        /// Converts implicitly the note to the value of the type with the specified name.
        /// </summary>
        /// <param name="conversionType">The type to convert the note to.</param>
        /// <returns>A new value converted into the specified type.</returns>
        public VariableValue ImplicitConvert(string conversionType)
        {
            if (object.ReferenceEquals(conversionType, null))
            {
                throw new ArgumentNullException("conversionType");
            }

            return ImplicitConvert(VariableTypeGlobalCollection.CurrentContext[conversionType]);
        }

        #endregion

        /// <summary>
        /// Removes all value versions from the variable value.
        /// </summary>
        public void Clear()
        {
            // An empty value is left alone and gets no checkpoint.
            if (Versions.Count != 0)
            {
                processVersionsTransaction();
                Versions.Clear();
            }
        }

        /// <summary>
        /// Creates a clone of the variable value.
        /// </summary>
        /// <returns>A new object-clone of the initial value.</returns>
        public VariableValue Clone()
        {
            // The copy constructor keeps the link to the same variable. It links instead of
            // copying the type.
            return new VariableValue(this);
        }

        /// <summary>
        /// Creates a clone of the variable value, implements the ICloneable interface.
        /// </summary>
        /// <returns>A new object-clone of the initial value.</returns>
        object ICloneable.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// Resets all the saved state of the object.
        /// </summary>
        public void Reset()
        {
            // Unlike Clear, this saves no checkpoint before emptying the versions.
            Versions.Clear();
        }

        #endregion

        #region Equality methods

        /// <summary>
        /// Determines whether the value equals the other value.
        /// </summary>
        /// <param name="other">Another value of the same type.</param>
        /// <returns>True - if the values are considered equal, otherwise - false.</returns>
        public bool Equals(VariableValue other)
        {
            if (object.ReferenceEquals(other, null))
            {
                return false;
            }

            // Equality compares type and versions only, so two values linked to different
            // variables can be equal. This is the bool equality; == on this type returns a
            // VariableValue.
            return VariableType.Equals(other.VariableType) && Versions.Equals(other.Versions);
        }

        /// <summary>
        /// Determines whether the value equals the other value.
        /// </summary>
        /// <param name="obj">Any object.</param>
        /// <returns>True - if the value equals the object, otherwise - false.</returns>
        public override bool Equals(object obj)
        {
            return Equals(obj as VariableValue);
        }

        /// <summary>
        /// Generates a hash code for the specified value.
        /// </summary>
        /// <returns>A hash code of the object.</returns>
        public override int GetHashCode()
        {
            // The hash uses the same two parts as Equals, keeping equal values hashing alike.
            return Versions.GetHashCode() ^ VariableType.GetHashCode();
        }

        #endregion

        #region Static methods

        /// <summary>
        /// An operation specified by the "&" operator in its boolean interpretation.
        /// </summary>
        /// <param name="value1">The first value of the operation.</param>
        /// <param name="value2">The second value of the operation.</param>
        /// <returns>A boolean value - the result of the operation: true - if both values are different from zero or logical "true", otherwise - false.</returns>
        public static bool And(VariableValue value1, VariableValue value2)
        {
            // The (bool) cast reads only the best version of the combined result. The confidence
            // factors of the result are discarded.
            return (bool) and(value1, value2);
        }

        /// <summary>
        /// An operation specified by the "|" operator in its boolean interpretation.
        /// </summary>
        /// <param name="value1">The first value of the operation.</param>
        /// <param name="value2">The second value of the operation.</param>
        /// <returns>A boolean value - the result of the operation: true - if any value is different from zero or logical "true", otherwise - false.</returns>
        public static bool Or(VariableValue value1, VariableValue value2)
        {
            return (bool) or(value1, value2);
        }

        /// <summary>
        /// An operation specified by the "^" operator in its boolean interpretation.
        /// </summary>
        /// <param name="value1">The first value of the operation.</param>
        /// <param name="value2">The second value of the operation.</param>
        /// <returns>A boolean value - the result of the operation: true - if one (and only one) value is different from zero or logical "true", otherwise - false.</returns>
        public static bool Xor(VariableValue value1, VariableValue value2)
        {
            return (bool) xor(value1, value2);
        }

        /// <summary>
        /// Creates a new variable value of the specified variable type with the specified confidence factor.
        /// </summary>
        /// <param name="variableType">The type of the value.</param>
        /// <param name="obj">The value in the default type of the specified type.</param>
        /// <param name="confidenceFactor">The confidence factor of the value.</param>
        /// <returns>A newly created variable value instance with one version of value.</returns>
        public static VariableValue Create(VariableType variableType, object obj, ConfidenceFactor confidenceFactor)
        {
            // The object goes through the type's checking before it is stored. The resulting value
            // is unlinked.
            return new VariableValue(variableType, new VariableVersion(variableType.GetCheckedObject(obj), confidenceFactor));
        }

        /// <summary>
        /// Creates a new variable value of the specified variable type with the full precision confidence factor.
        /// </summary>
        /// <param name="variableType">The type of the value.</param>
        /// <param name="obj">The value in the default type of the specified type.</param>
        /// <returns>A newly created variable value instance with one version of value.</returns>
        public static VariableValue Create(VariableType variableType, object obj)
        {
            // The full precision factor is always the global one here, even if the value is later
            // attached to a variable.
            return Create(variableType, obj, ConfidenceFactorGlobalContext.FullPrecisionFactor);
        }

        /// <summary>
        /// Converts two variable values to the most common type, if the types differ.
        /// </summary>
        /// <param name="value1">The first variable value.</param>
        /// <param name="value2">The second variable value.</param>
        /// <param name="newValue1">The value of the first variable converted to the new type, if no conversion needed - the value stays unchanged.</param>
        /// <param name="newValue2">The value of the second variable converted to the new type, if no conversion needed - the value stays unchanged.</param>
        /// <param name="useImplicitConversion">Whether to use the implicit conversion for converting the values. If not - use the explicit conversion.</param>
        public static void ConvertValues(VariableValue value1, VariableValue value2, out VariableValue newValue1, out VariableValue newValue2, bool useImplicitConversion = true)
        {
            if (object.ReferenceEquals(value1, null))
            {
                throw new ArgumentNullException("value1");
            }

            if (object.ReferenceEquals(value2, null))
            {
                throw new ArgumentNullException("value2");
            }

            // Operand types are reconciled in a fixed order. The first operand is tried first: if
            // it can be converted to the second operand's type, it is, and the second is left as
            // it is. So when both directions are allowed, the result type follows the second
            // operand. Swapping the operands of a non-commutative operator can therefore change
            // the common type as well as the order.
            if (!value1.VariableType.Equals(value2.VariableType))
            {
                var shouldConvert = canConvert(value1.VariableType, value2.VariableType, useImplicitConversion);
                if (shouldConvert)
                {
                    newValue1 = convert(value1, value2.VariableType, useImplicitConversion);
                    newValue2 = value2;
                }
                else
                {
                    // This branch is reached only when value1 cannot be converted to value2's
                    // type. canConvert only returns false, so the reverse-direction check is where
                    // a pair that converts in neither direction gets reported, before value2 is
                    // converted.
                    checkConvert(value2.VariableType, value1.VariableType, useImplicitConversion);
                    newValue1 = value1;
                    newValue2 = convert(value2, value1.VariableType, useImplicitConversion);
                }
            }
            else
            {
                newValue1 = value1;
                newValue2 = value2;
            }
        }

        /// <summary>
        /// Creates a new combined variable value using the specified delegate, confidence factors and aggregation strategy of the variable type.
        /// </summary>
        /// <typeparam name="T1">The type of the first variable value.</typeparam>
        /// <typeparam name="T2">The type of the second variable value.</typeparam>
        /// <typeparam name="TResult">The type of the result variable value.</typeparam>
        /// <param name="value1">The first combining value.</param>
        /// <param name="value2">The second combining value.</param>
        /// <param name="getResult">The delegate to use for combining two values.</param>
        /// <param name="variableType">The type of the second operand.</param>
        /// <param name="typeContract">The type contract associated with the operation.</param>
        /// <param name="resultingVariableType">The type of the result variable value.</param>
        /// <returns>A newly created variable value instance with a combined values of two variables using the specified function.</returns>
        public static IEnumerable<VariableVersion> CombineVersions<T1, T2, TResult>(VariableValue value1, VariableValue value2,
            BinaryOperation<T1, T2, TResult> getResult, VariableType variableType, VariableTypeContract typeContract, out VariableType resultingVariableType)
        {
            if (object.ReferenceEquals(value1, null))
            {
                throw new ArgumentNullException("value1");
            }

            if (value1.Versions.Count == 0)
            {
                throw new ArgumentException(valueEmptyMessage, "value1");
            }

            if (object.ReferenceEquals(value2, null))
            {
                throw new ArgumentNullException("value2");
            }

            if (value2.Versions.Count == 0)
            {
                throw new ArgumentException(valueEmptyMessage, "value2");
            }

            if (object.ReferenceEquals(getResult, null))
            {
                throw new ArgumentNullException("getResult");
            }

            // The strategy is read from the global context once per call. Changing the selected
            // strategy while versions are being combined does not affect this call.
            var strategy = ConfidenceStrategyGlobalContext.CurrentContext.SelectedStrategy;
            // Both operands are aggregated in place before their versions are read. This mutates
            // the caller's values, including values that ConvertValues passed through unchanged.
            value1.AggregateVersions();
            value2.AggregateVersions();
            // Every version of value1 is paired with every version of value2. For example, 2 and 3
            // versions give 6 result versions before the final aggregation.
            var resultList = new List<VariableVersion>(value1.Versions.Count * value2.Versions.Count);
            string resultVarTypeName = null;
            foreach (var version1 in value1.Versions)
            {
                foreach (var version2 in value2.Versions)
                {
                    // These are plain casts. A version value not of T1 or T2 throws
                    // InvalidCastException, and a boxed value must match exactly when T1 or T2 is
                    // a value type. The out type name is overwritten on each pair, so only the
                    // name reported by the last pair is kept.
                    var resultValue = getResult((T1)version1.Value, (T2)version2.Value, out resultVarTypeName);
                    var variableTypeIntersectionFunc = variableType.GetIntersectionFunc(typeContract, strategy.Intersection, strategy.Aggregation);
                    // The factor of each combined version comes from the common type's
                    // intersection function for this contract, applied to the two source factors.
                    // The operation's result value does not affect it.
                    var cf = variableTypeIntersectionFunc(version1.ConfidenceFactor,
                        version2.ConfidenceFactor);
                    resultList.Add(new VariableVersion(resultValue, cf));
                }
            }

            // If no pair ran or the operation reported no type name, this is null. Callers fall
            // back to the operand type with ??.
            resultingVariableType = getVariableType(resultVarTypeName);

            return resultList;
        }

        /// <summary>
        /// Gets (returns) the result type of the variable according to the comparison of type-parameter TResult with the bool type and the itemVariableType of the value.
        /// </summary>
        /// <typeparam name="TResult">The type of the result variable value.</typeparam>
        /// <param name="itemVariableType">The type of the second operand.</param>
        /// <returns>The result type of the variable value.</returns>
        public static VariableType GetResultType<TResult>(VariableType itemVariableType)
        {
            // A bool-returning operation always yields Boolean, whatever type name the operation
            // reported. Comparisons report the operand type's name, and this is what turns them
            // into Boolean results.
            if (Equals(typeof(TResult), typeof(bool)))
            {
                return VariableTypeGlobalCollection.CurrentContext["Boolean"];
            }
            else
            {
                return itemVariableType;
            }
        }

        /// <summary>
        /// Creates a new variable value through a binary operation over two variable values, where one of them can be null.
        /// </summary>
        /// <typeparam name="T1">The first operand type.</typeparam>
        /// <typeparam name="T2">The second operand type.</typeparam>
        /// <typeparam name="TResult">The type of the result variable value.</typeparam>
        /// <param name="value1">The first variable value.</param>
        /// <param name="value2">The second variable value.</param>
        /// <param name="getResultOperation">A generator of binary operations for the variable value.</param>
        /// <param name="typeContract">The type contract associated with the operation.</param>
        /// <returns>A newly created variable value instance with a result of the binary operation between values.</returns>
        public static VariableValue GetBinaryOperatorResult<T1, T2, TResult>(VariableValue value1, VariableValue value2,
            Func<VariableType, VariableTypeContract, BinaryOperation<T1, T2, TResult>> getResultOperation, VariableTypeContract typeContract)
        {
            VariableValue newValue1, newValue2;
            // ConvertValues throws on a null operand. The empty-operand check happens later, in
            // CombineVersions.
            ConvertValues(value1, value2, out newValue1, out newValue2);
            var variableType = newValue1.VariableType;
            // The contract is checked on the common type after conversion, not on either original
            // operand type.
            variableType.CheckContract(typeContract);
            var operation = getResultOperation(variableType, typeContract);
            VariableType resultingVariableType;
            var versionSet = CombineVersions(newValue1, newValue2, operation, variableType, typeContract, out resultingVariableType);
            // Precedence: Boolean when TResult is bool, then the type name reported by the
            // operation, then the common operand type.
            var endVariableType = GetResultType<TResult>(resultingVariableType ?? variableType);
            // The raw product of versions is aggregated for the final type before the result is
            // built. The result is a new value with no linked variable.
            var endVersionSet = VariableVersionCollection.AggregateVersions(versionSet, endVariableType);
            return new VariableValue(endVariableType, endVersionSet);
        }

        /// <summary>
        /// Creates a new variable value through an unary operation.
        /// </summary>
        /// <typeparam name="T">The type of the operand in the unary operation.</typeparam>
        /// <typeparam name="TResult">The type of the result variable value.</typeparam>
        /// <param name="value">The value of the variable.</param>
        /// <param name="getResultOperation">A generator of unary operations for the specified variable type.</param>
        /// <param name="typeContract">The type contract associated with the operation.</param>
        /// <returns>A newly created variable value instance with a result of the unary operation over the specified value valid for the concrete variable type.</returns>
        public static VariableValue GetUnaryOperatorResult<T, TResult>(VariableValue value,
            Func<VariableType, VariableTypeContract, UnaryOperation<T, TResult>> getResultOperation, VariableTypeContract typeContract)
        {
            if (object.ReferenceEquals(value, null))
            {
                throw new ArgumentNullException("value");
            }

            // Unary operators reject a value with no versions, so the predicate-based operators
            // true, false and ! never see an empty operand.
            if (value.Versions.Count == 0)
            {
                throw new ArgumentException(valueEmptyMessage, "value");
            }

            var variableType = value.VariableType;
            variableType.CheckContract(typeContract);
            var operation = getResultOperation(variableType, typeContract);
            var resultList = new List<VariableVersion>(value.Versions.Count);
            string resultVariableTypeName = null;
            foreach (var version in value.Versions)
            {
                var resultValue = operation((T)version.Value, out resultVariableTypeName);
                // A unary operation keeps each version's confidence factor unchanged. Only the
                // value is transformed.
                resultList.Add(new VariableVersion(resultValue, version.ConfidenceFactor));
            }

            var resultVariableType = getVariableType(resultVariableTypeName);
            var endVariableType = GetResultType<TResult>(resultVariableType ?? variableType);
            var endVersionSet = VariableVersionCollection.AggregateVersions(resultList, endVariableType);
            return new VariableValue(endVariableType, endVersionSet);
        }

        /// <summary>
        /// Gets an operation from the specified type in respect of the operation context.
        /// </summary>
        /// <param name="variableType">The type of variable.</param>
        /// <param name="typeContract">The type contract associated with the operation.</param>
        /// <returns>A delegate (function) of binary comparison of two variable values from the specified variable type.</returns>
        public static BinaryOperation<object, object, bool> GetCompareOperation(VariableType variableType, VariableTypeContract typeContract)
        {
            var operation = Shell.VariableType.GetCompareOperation(variableType, typeContract);
            return delegate(object obj1, object obj2, out string resultingType)
                {
                    // The comparison reports the operand type's name, but GetResultType replaces
                    // it with Boolean because TResult is bool.
                    resultingType = variableType.Name;
                    return operation(obj1, obj2);
                };
        }

        /// <summary>
        /// Gets a binary operation from the specified type in respect of the operation context.
        /// </summary>
        /// <param name="variableType">The type of variable.</param>
        /// <param name="typeContract">The type contract associated with the operation.</param>
        /// <returns>A delegate (function) of the operation of two variable values from the specified variable type.</returns>
        public static BinaryOperation<object, object, object> GetBinaryOperation(VariableType variableType, VariableTypeContract typeContract)
        {
            var operation = Shell.VariableType.GetBinaryOperation(variableType, typeContract);
            return (object obj1, object obj2, out string resultingType) => operation(obj1, obj2, out resultingType);
        }

        /// <summary>
        /// Gets an unary operation from the specified type in respect of the operation context.
        /// </summary>
        /// <param name="variableType">The type of variable.</param>
        /// <param name="typeContract">The type contract associated with the operation.</param>
        /// <returns>A delegate (function) of the operation of one variable value from the specified variable type.</returns>
        public static UnaryOperation<object, object> GetUnaryOperation(VariableType variableType, VariableTypeContract typeContract)
        {
            var operation = Shell.VariableType.GetUnaryOperation(variableType, typeContract);
            return (object obj, out string resultingType) => operation(obj, out resultingType);
        }

        /// <summary>
        /// Gets an unary predicate operation from the specified type in respect of the operation context.
        /// </summary>
        /// <param name="variableType">The type of variable.</param>
        /// <param name="typeContract">The type contract associated with the operation.</param>
        /// <returns>A delegate (function) of the operation of one variable value from the specified variable type.</returns>
        public static UnaryOperation<object, bool> GetPredicateOperation(VariableType variableType, VariableTypeContract typeContract)
        {
            var operation = Shell.VariableType.GetPredicateOperation(variableType, typeContract);
            return delegate(object obj, out string resultingType)
                {
                    // As with comparisons, the reported name is overridden to Boolean by
                    // GetResultType.
                    resultingType = variableType.Name;
                    return operation(obj);
                };
        }

        /// <summary>
        /// Gets an unary predicate operation from the specified type for performing the bitwise shift operation in respect of the operation context.
        /// </summary>
        /// <param name="shiftValue">The value by which to perform the shift operation.</param>
        /// <returns>A delegate (function) of the operation of one variable value from the specified variable type.</returns>
        public static Func<VariableType, VariableTypeContract, UnaryOperation<object, object>> GetShiftOperationFunc(int shiftValue)
        {
            return delegate(VariableType variableType, VariableTypeContract typeContract)
            {
                var operation = Shell.VariableType.GetShiftOperation(variableType, typeContract);
                // The shift amount is captured in the closure and applied to every version.
                return (object obj, out string resultingType) => operation(obj, shiftValue, out resultingType);
            };
        }

        /// <summary>
        /// Gets an unary predicate operation from the specified type for performing the "This" operation in respect of the operation context.
        /// </summary>
        /// <param name="indexes">Parameter indexes.</param>
        /// <returns>An element of the set/string.</returns>
        public static Func<VariableType, VariableTypeContract, UnaryOperation<object, object>> GetThisGetOperationFunc(params object[] indexes)
        {
            return delegate(VariableType variableType, VariableTypeContract typeContract)
            {
                if (object.ReferenceEquals(variableType, null))
                {
                    throw new ArgumentNullException("variableType");
                }

                // The indexes are captured once and applied to every version; the element type
                // comes from the type's This operation.
                return (object obj, out string resultingType) => variableType.This(obj, out resultingType, indexes);
            };
        }

        #endregion
    }
}
