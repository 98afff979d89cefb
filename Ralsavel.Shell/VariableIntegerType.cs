/*
 * Defines the built-in Integer variable type over 64-bit long values. It declares twenty
 * operations (arithmetic, comparisons, bitwise logic, shifts and complement), each with a matching
 * override that unboxes its operands to long. The public constructor also declares implicit
 * conversions to Real and Decimal. GetConvertedObject widens the smaller integral types to long,
 * which matters because unboxing a boxed int with (long) throws InvalidCastException. Text is
 * parsed in the current culture, and failure gives null.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Ralsavel.Shell
{
	/// <summary>
	/// Целочисленный тип переменной (Int64).
	/// </summary>
	[Serializable]
	public class VariableIntegerType : VariableType
	{
		public const string TypeName = "Integer";

		/// <summary>
		/// The twenty flags must stay in step with the twenty operation overrides below. A derived
		/// type can append its own contract items and conversions.
		/// </summary>
		protected VariableIntegerType(string name, IEnumerable<VariableTypeContractItem> extraContractItems,
			IEnumerable<VariableTypeConversion> extraConversions)
			: base(name, GetDefaultContractItems(
				VariableTypeContract.Add | VariableTypeContract.Subtract | VariableTypeContract.Mult | VariableTypeContract.Divide
				| VariableTypeContract.Mod | VariableTypeContract.Minus | VariableTypeContract.Inc | VariableTypeContract.Dec
				| VariableTypeContract.Less | VariableTypeContract.Above | VariableTypeContract.LessOrEquals
				| VariableTypeContract.AboveOrEquals | VariableTypeContract.Equals | VariableTypeContract.NotEquals
				| VariableTypeContract.And | VariableTypeContract.Or | VariableTypeContract.Xor | VariableTypeContract.LeftShift
				| VariableTypeContract.RightShift | VariableTypeContract.Complement).Concat(extraContractItems), extraConversions)
		{
		}

		/// <summary>
		/// Integers widen implicitly to the Real and Decimal types.
		/// </summary>
		public VariableIntegerType() : this(TypeName, EmptyContractItems, new[]
			{
				new VariableTypeConversion(new VariableRealType(), value => (double)(long)value, true),
				new VariableTypeConversion(new VariableDecimalType(), value => (decimal)(long)value, true)
			})
		{
		}

		protected override VariableCustomValue getCustomValue(object obj, ConfidenceFactor confidenceFactor)
		{
			return new VariableIntegerValue((long)obj, confidenceFactor);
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
			long result;
			// NumberStyles.Integer allows only surrounding whitespace and a leading sign. " -42 "
			// gives -42, while "1,000" and "4.0" both give null.
			if (long.TryParse(value, NumberStyles.Integer, CultureInfo.CurrentCulture, out result))
				return result;

			return null;
		}

		protected override object addOperation(object obj1, object obj2, ref string resultingType)
		{
			// This long arithmetic wraps on overflow unless the build enables overflow checking.
			// For example, long.MaxValue + 1 would become long.MinValue.
			return (long)obj1 + (long)obj2;
		}

		protected override object subtractOperation(object obj1, object obj2, ref string resultingType)
		{
			return (long)obj1 - (long)obj2;
		}

		protected override object multOperation(object obj1, object obj2, ref string resultingType)
		{
			return (long)obj1 * (long)obj2;
		}

		protected override object divideOperation(object obj1, object obj2, ref string resultingType)
		{
			// Integer division truncates toward zero: 7 / 2 is 3 and -7 / 2 is -3. A zero divisor
			// throws DivideByZeroException.
			return (long)obj1 / (long)obj2;
		}

		protected override object modOperation(object obj1, object obj2, ref string resultingType)
		{
			// The remainder takes the sign of the dividend: -7 % 2 is -1.
			return (long)obj1 % (long)obj2;
		}

		protected override object minusOperation(object obj, ref string resultingType)
		{
			return -(long)obj;
		}

		protected override object incOperation(object obj, ref string resultingType)
		{
			return (long)obj + 1;
		}

		protected override object decOperation(object obj, ref string resultingType)
		{
			return (long)obj - 1;
		}

		protected override bool lessOperation(object obj1, object obj2)
		{
			return (long)obj1 < (long)obj2;
		}

		protected override bool aboveOperation(object obj1, object obj2)
		{
			return (long)obj1 > (long)obj2;
		}

		protected override bool lessOrEqualsOperation(object obj1, object obj2)
		{
			return (long)obj1 <= (long)obj2;
		}

		protected override bool aboveOrEqualsOperation(object obj1, object obj2)
		{
			return (long)obj1 >= (long)obj2;
		}

		protected override bool equalsOperation(object obj1, object obj2)
		{
			return (long)obj1 == (long)obj2;
		}

		protected override bool notEqualsOperation(object obj1, object obj2)
		{
			return (long)obj1 != (long)obj2;
		}

		protected override object andOperation(object obj1, object obj2, ref string resultingType)
		{
			// These are bitwise operators on the whole 64-bit value: 6 & 3 is 2, 6 | 3 is 7 and 6
			// ^ 3 is 5.
			return (long)obj1 & (long)obj2;
		}

		protected override object orOperation(object obj1, object obj2, ref string resultingType)
		{
			return (long)obj1 | (long)obj2;
		}

		protected override object xorOperation(object obj1, object obj2, ref string resultingType)
		{
			return (long)obj1 ^ (long)obj2;
		}

		protected override object leftShiftOperation(object obj1, int obj2, ref string resultingType)
		{
			// For long operands, C# uses only the low six bits of the shift count. So 1 << 64
			// gives 1 and 1 << 65 gives 2.
			return (long)obj1 << obj2;
		}

		protected override object rightShiftOperation(object obj1, int obj2, ref string resultingType)
		{
			// The right shift on long is arithmetic and keeps the sign: -8 >> 1 is -4.
			return (long)obj1 >> obj2;
		}

		protected override object complementOperation(object obj, ref string resultingType)
		{
			// The bitwise complement equals -x - 1: ~5 is -6.
			return ~(long)obj;
		}

		/// <summary>
		/// Integral values of a narrower type are widened; anything else gives null.
		/// </summary>
		public static long? GetConvertedObject(object obj)
		{
			// Every signed and unsigned integral type up to uint fits in long without loss. For
			// example, byte 200 gives 200 and uint 4000000000 gives 4000000000. Ulong, decimal and
			// double give null.
			if (obj is long || obj is int || obj is short || obj is sbyte || obj is byte || obj is ushort || obj is uint)
				return Convert.ToInt64(obj);

			return null;
		}
	}
}
