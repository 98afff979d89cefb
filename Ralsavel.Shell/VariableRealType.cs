/*
 * Defines the built-in Real variable type over double. It declares fourteen operations
 * (arithmetic, sign change, increment, decrement and comparisons), each with a matching override
 * that unboxes its operands to double. It also accepts double, float, long and int objects and
 * parses text in the current culture. The overrides cast with (double), so operands must already
 * be boxed doubles; GetConvertedObject produces them from the accepted types. Double arithmetic
 * never throws on overflow or zero divisors, and produces infinities or NaN instead.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Ralsavel.Shell
{
	/// <summary>
	/// Вещественный тип переменной (Double).
	/// </summary>
	[Serializable]
	public class VariableRealType : VariableType
	{
		public const string TypeName = "Real";

		protected VariableRealType(string name, IEnumerable<VariableTypeContractItem> extraContractItems,
			IEnumerable<VariableTypeConversion> extraConversions)
			: base(name, GetDefaultContractItems(
				VariableTypeContract.Add | VariableTypeContract.Subtract | VariableTypeContract.Mult | VariableTypeContract.Divide
				| VariableTypeContract.Mod | VariableTypeContract.Minus | VariableTypeContract.Inc | VariableTypeContract.Dec
				| VariableTypeContract.Less | VariableTypeContract.Above | VariableTypeContract.LessOrEquals
				| VariableTypeContract.AboveOrEquals | VariableTypeContract.Equals | VariableTypeContract.NotEquals).Concat(extraContractItems), extraConversions)
		{
		}

		public VariableRealType() : this(TypeName, EmptyContractItems, null)
		{
		}

		protected override VariableCustomValue getCustomValue(object obj, ConfidenceFactor confidenceFactor)
		{
			return new VariableRealValue((double)obj, confidenceFactor);
		}

		protected override object getCheckedObject(object obj)
		{
			return GetConvertedObject(obj);
		}

		/// <summary>
		/// Parsing uses the current culture. Failure gives null.
		/// </summary>
		protected override object parse(string value)
		{
			double result;
			// Float together with AllowThousands accepts a sign, a decimal point, an exponent and
			// group separators. In en-US, "1,234.5e2" gives 123450, and text that does not parse
			// gives null.
			if (double.TryParse(value, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out result))
				return result;

			return null;
		}

		protected override object addOperation(object obj1, object obj2, ref string resultingType)
		{
			return (double)obj1 + (double)obj2;
		}

		protected override object subtractOperation(object obj1, object obj2, ref string resultingType)
		{
			return (double)obj1 - (double)obj2;
		}

		protected override object multOperation(object obj1, object obj2, ref string resultingType)
		{
			return (double)obj1 * (double)obj2;
		}

		protected override object divideOperation(object obj1, object obj2, ref string resultingType)
		{
			// Division by zero does not throw: 1 / 0 gives positive infinity and 0 / 0 gives NaN.
			return (double)obj1 / (double)obj2;
		}

		protected override object modOperation(object obj1, object obj2, ref string resultingType)
		{
			// The remainder follows the dividend's sign: 5.5 % 2 is 1.5 and -5.5 % 2 is -1.5. Any
			// value % 0 gives NaN.
			return (double)obj1 % (double)obj2;
		}

		protected override object minusOperation(object obj, ref string resultingType)
		{
			return -(double)obj;
		}

		protected override object incOperation(object obj, ref string resultingType)
		{
			return (double)obj + 1;
		}

		protected override object decOperation(object obj, ref string resultingType)
		{
			return (double)obj - 1;
		}

		protected override bool lessOperation(object obj1, object obj2)
		{
			return (double)obj1 < (double)obj2;
		}

		protected override bool aboveOperation(object obj1, object obj2)
		{
			return (double)obj1 > (double)obj2;
		}

		protected override bool lessOrEqualsOperation(object obj1, object obj2)
		{
			return (double)obj1 <= (double)obj2;
		}

		protected override bool aboveOrEqualsOperation(object obj1, object obj2)
		{
			return (double)obj1 >= (double)obj2;
		}

		protected override bool equalsOperation(object obj1, object obj2)
		{
			// NaN compares unequal to everything, itself included, so a NaN value fails equals and
			// passes notEquals.
			return (double)obj1 == (double)obj2;
		}

		protected override bool notEqualsOperation(object obj1, object obj2)
		{
			return (double)obj1 != (double)obj2;
		}

		/// <summary>
		/// Integral values of a narrower type are widened; anything else gives null.
		/// </summary>
		public static double? GetConvertedObject(object obj)
		{
			// Float is widened as stored, so 0.1f becomes about 0.10000000149. A long above 2^53
			// may round to the nearest representable double. Decimal and the other integral types
			// give null.
			if (obj is double || obj is float || obj is long || obj is int)
				return Convert.ToDouble(obj);

			return null;
		}
	}
}
