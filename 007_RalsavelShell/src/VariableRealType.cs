/*
 * Defines the double-precision real variable type. Operands may arrive as long, decimal or double,
 * and GetConvertedObject widens each of them to double before the arithmetic and comparison
 * overrides apply C# operators. Equality and inequality allow a per-instance tolerance (epsilon),
 * while ordering comparisons use exact values. The constructor registers the arithmetic and
 * comparison contract members and two explicit conversions, to Integer and to Decimal, ahead of
 * any extra ones a subclass passes in.
 */
using Ralsavel.Shared;
using Ralsavel.Shared.Rules;
using Ralsavel.Shell.Confidence;
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Linq;

namespace Ralsavel.Shell
{
    /// <summary>This variable type represents a real number type with double precision.</summary>
    public class VariableRealType : VariableType
    {
        /// <summary>The <b>&quot;Real&quot;</b> value is the name of a structure that is used to make an 
        /// <i>instance</i> of the <see cref="VariableRealType"/> class.</summary>
        public const string TypeName = "Real";

        /// <summary>
        /// Tolerance fixed at construction; it is used only by equalsOperation and
        /// notEqualsOperation.
        /// </summary>
        private readonly double epsilon;
        /// <summary>
        /// Written only through the DefaultEpsilon setter, under defaultEpsilonSyncRoot.
        /// </summary>
        private static double defaultEpsilon;
        private static readonly object defaultEpsilonSyncRoot = new object();

        /// <summary>
        /// The cast truncates toward zero: 2.7 gives 2 and -2.7 gives -2.
        /// </summary>
        private static VariableTypeConverter convToInteger = obj => (long)GetConvertedObject(obj).Value;
        /// <summary>
        /// The explicit double-to-decimal cast throws OverflowException for NaN, infinity or values
        /// outside the decimal range.
        /// </summary>
        private static VariableTypeConverter convToDecimal = obj => (decimal)GetConvertedObject(obj).Value;

        /// <summary>
        /// The bound is inclusive: with epsilon 0.001, the values 1.0 and 1.001 are treated as
        /// equal when the computed difference is no larger than epsilon.
        /// </summary>
        private bool inEpsilonNeighborhood(double value1, double value2)
        {
            return epsilon >= Math.Abs(value1 - value2);
        }

        /// <summary>Gets a precision of real number comparison.</summary>
        public double Epsilon { get { return epsilon; } }

        /// <summary>Creates an instance of variable type with specifying its name, set of contract members, 
        /// precision of comparison and type conversions.</summary>
        /// <param name="name">A variable type name.</param>
        /// <param name="epsilon">A precision of comparison.</param>
        /// <param name="extraContractItems">An extra set of contract members.</param>
        /// <param name="extraConversions">An extra set of type conversions.</param>
        protected VariableRealType(String name, Double epsilon, IEnumerable<VariableTypeContractItem> extraContractItems, IEnumerable<VariableTypeConversion> extraConversions)
            : base(name,
                   GetDefaultContractItems(VariableTypeContract.Add |
                                           VariableTypeContract.Subtract |
                                           VariableTypeContract.Mult |
                                           VariableTypeContract.Divide |
                                           VariableTypeContract.Mod |
                                           VariableTypeContract.Minus |
                                           VariableTypeContract.Inc |
                                           VariableTypeContract.Dec |
                                           VariableTypeContract.Less |
                                           VariableTypeContract.Above |
                                           VariableTypeContract.LessOrEquals |
                                           VariableTypeContract.AboveOrEquals |
                                           VariableTypeContract.Equals |
                                           VariableTypeContract.NotEquals).Concat(extraContractItems),
                    new[] {new VariableTypeConversion(new VariableFakeType("Integer"), convToInteger, false),
                           new VariableTypeConversion(new VariableFakeType("Decimal"), convToDecimal, false)}.Concat(extraConversions))
        {
            // Checked before the field is assigned, so an instance never holds a tolerance that
            // the rule rejects.
            Contract.Requires<ArgumentOutOfRangeException>(VariableTypeRules.EpsilonIsValid(epsilon));
            this.epsilon = epsilon;
        }

        protected override VariableCustomValue getCustomValue(object obj, ConfidenceFactor confidenceFactor)
        {
            return new VariableRealValue { Value = ((double?)obj).SafeValue(), ConfidenceFactor = confidenceFactor };
        }

        protected override object getCheckedObject(object obj)
        {
            return ((double?)obj).SafeValue();
        }

        protected override object parse(string value)
        {
            // double.Parse follows the current culture's number format and throws FormatException
            // on text it cannot read.
            return double.Parse(value);
        }

        protected override object addOperation(object obj1, object obj2, ref string resultingType)
        {
            return GetConvertedObject(obj1).Value + GetConvertedObject(obj2).Value;
        }

        protected override object decOperation(object obj, ref string resultingType)
        {
            return GetConvertedObject(obj).Value - 1;
        }

        protected override object divideOperation(object obj1, object obj2, ref string resultingType)
        {
            // Floating-point division does not throw on zero: 1/0 gives positive infinity and 0/0
            // gives NaN.
            return GetConvertedObject(obj1).Value / GetConvertedObject(obj2).Value;
        }

        protected override bool equalsOperation(object obj1, object obj2)
        {
            // Example: with epsilon 0.01, comparing 2.0 with 2.005 gives a difference of 0.005,
            // which lies within epsilon, so the two values are equal.
            return inEpsilonNeighborhood(GetConvertedObject(obj1).Value, GetConvertedObject(obj2).Value);
        }

        protected override object incOperation(object obj, ref string resultingType)
        {
            return GetConvertedObject(obj).Value + 1;
        }

        protected override object minusOperation(object obj, ref string resultingType)
        {
            return -GetConvertedObject(obj).Value;
        }

        protected override object modOperation(object obj1, object obj2, ref string resultingType)
        {
            // The result takes the sign of the dividend: 5.5 % 2 gives 1.5, and -5.5 % 2 gives
            // -1.5.
            return GetConvertedObject(obj1).Value % GetConvertedObject(obj2).Value;
        }

        protected override object multOperation(object obj1, object obj2, ref string resultingType)
        {
            return GetConvertedObject(obj1).Value * GetConvertedObject(obj2).Value;
        }

        protected override bool notEqualsOperation(object obj1, object obj2)
        {
            return !inEpsilonNeighborhood(GetConvertedObject(obj1).Value, GetConvertedObject(obj2).Value);
        }

        protected override object subtractOperation(object obj1, object obj2, ref string resultingType)
        {
            return GetConvertedObject(obj1).Value - GetConvertedObject(obj2).Value;
        }

        protected override bool aboveOperation(object obj1, object obj2)
        {
            // The ordering comparisons ignore epsilon, so 2.0 and 2.005 can compare as equal and
            // also as less than each other.
            return GetConvertedObject(obj1).Value > GetConvertedObject(obj2).Value;
        }

        protected override bool aboveOrEqualsOperation(object obj1, object obj2)
        {
            return GetConvertedObject(obj1).Value >= GetConvertedObject(obj2).Value;
        }

        protected override bool lessOperation(object obj1, object obj2)
        {
            return GetConvertedObject(obj1).Value < GetConvertedObject(obj2).Value;
        }

        protected override bool lessOrEqualsOperation(object obj1, object obj2)
        {
            return GetConvertedObject(obj1).Value <= GetConvertedObject(obj2).Value;
        }

        /// <summary>
        /// Returns null for any other type, so callers that read .Value throw
        /// InvalidOperationException on such operands.
        /// </summary>
        public static double? GetConvertedObject(Object obj)
        {
            if (obj is Int64)
                return (double)(long)obj;
            // The decimal-to-double conversion can round away digits beyond double precision.
            if (obj is Decimal)
                return (double)(decimal)obj;
            if (obj is Double)
                return (double)obj;
            return null;
        }

        /// <summary>Sets the default value of a precision for comparison.</summary>
        public static double DefaultEpsilon
        {
            set
            {
                Contract.Requires(VariableTypeRules.EpsilonIsValid(value));
                // The write is serialized on defaultEpsilonSyncRoot; the epsilon of an existing
                // instance does not change.
                lock (defaultEpsilonSyncRoot)
                    defaultEpsilon = value;
            }
        }
    }
}
