/*
 * Defines the built-in Decimal variable type over System.Decimal. It declares fourteen operations
 * (arithmetic, sign change, increment, decrement and comparisons), each with a matching override
 * that unboxes its operands to decimal. It also accepts decimal, long and int objects and parses
 * text in the current culture. The overrides cast with (decimal), and unboxing a boxed long or int
 * that way throws InvalidCastException. Operands must therefore already be boxed decimals, which
 * GetConvertedObject produces.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Ralsavel.Shell
{
	/// <summary>
	/// Десятичный тип переменной (Decimal).
	/// </summary>
	[Serializable]
	public class VariableDecimalType : VariableType
	{
		public const string TypeName = "Decimal";

		protected VariableDecimalType(string name, IEnumerable<VariableTypeContractItem> extraContractItems,
			IEnumerable<VariableTypeConversion> extraConversions)
			: base(name, GetDefaultContractItems(
				VariableTypeContract.Add | VariableTypeContract.Subtract | VariableTypeContract.Mult | VariableTypeContract.Divide
				| VariableTypeContract.Mod | VariableTypeContract.Minus | VariableTypeContract.Inc | VariableTypeContract.Dec
				| VariableTypeContract.Less | VariableTypeContract.Above | VariableTypeContract.LessOrEquals
				| VariableTypeContract.AboveOrEquals | VariableTypeContract.Equals | VariableTypeContract.NotEquals).Concat(extraContractItems), extraConversions)
		{
		}

		public VariableDecimalType() : this(TypeName, EmptyContractItems, null)
		{
		}

		protected override VariableCustomValue getCustomValue(object obj, ConfidenceFactor confidenceFactor)
		{
			return new VariableDecimalValue((decimal)obj, confidenceFactor);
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
			decimal result;
			// NumberStyles.Number allows a sign, a decimal point, thousands separators and
			// surrounding whitespace, but no exponent. In en-US, "1,234.50" gives 1234.50, while
			// "1e3" fails and gives null.
			if (decimal.TryParse(value, NumberStyles.Number, CultureInfo.CurrentCulture, out result))
				return result;

			return null;
		}

		protected override object addOperation(object obj1, object obj2, ref string resultingType)
		{
			return (decimal)obj1 + (decimal)obj2;
		}

		protected override object subtractOperation(object obj1, object obj2, ref string resultingType)
		{
			return (decimal)obj1 - (decimal)obj2;
		}

		protected override object multOperation(object obj1, object obj2, ref string resultingType)
		{
			return (decimal)obj1 * (decimal)obj2;
		}

		protected override object divideOperation(object obj1, object obj2, ref string resultingType)
		{
			// Decimal division by zero throws DivideByZeroException, and a result beyond the
			// decimal range throws OverflowException. Dividing 1 by 3 rounds to 28 decimal places.
			return (decimal)obj1 / (decimal)obj2;
		}

		protected override object modOperation(object obj1, object obj2, ref string resultingType)
		{
			// The remainder takes the sign of the dividend: -7 % 2 is -1. A zero divisor throws
			// DivideByZeroException.
			return (decimal)obj1 % (decimal)obj2;
		}

		protected override object minusOperation(object obj, ref string resultingType)
		{
			return -(decimal)obj;
		}

		protected override object incOperation(object obj, ref string resultingType)
		{
			// The int literal 1 widens implicitly to decimal, so 2.5 becomes 3.5.
			return (decimal)obj + 1;
		}

		protected override object decOperation(object obj, ref string resultingType)
		{
			return (decimal)obj - 1;
		}

		protected override bool lessOperation(object obj1, object obj2)
		{
			return (decimal)obj1 < (decimal)obj2;
		}

		protected override bool aboveOperation(object obj1, object obj2)
		{
			return (decimal)obj1 > (decimal)obj2;
		}

		protected override bool lessOrEqualsOperation(object obj1, object obj2)
		{
			return (decimal)obj1 <= (decimal)obj2;
		}

		protected override bool aboveOrEqualsOperation(object obj1, object obj2)
		{
			return (decimal)obj1 >= (decimal)obj2;
		}

		protected override bool equalsOperation(object obj1, object obj2)
		{
			return (decimal)obj1 == (decimal)obj2;
		}

		protected override bool notEqualsOperation(object obj1, object obj2)
		{
			return (decimal)obj1 != (decimal)obj2;
		}

		/// <summary>
		/// Integral values of a narrower type are widened; anything else gives null.
		/// </summary>
		public static decimal? GetConvertedObject(object obj)
		{
			// Only decimal, long and int are accepted, and they convert exactly. For example, int
			// 7 gives 7m, while double 1.5, float and short all give null.
			if (obj is decimal || obj is long || obj is int)
				return Convert.ToDecimal(obj);

			return null;
		}
	}
}
