/*
 * Concrete variable types for decimal numbers, dates and time intervals. Each type normalizes
 * operands with its static GetConvertedObject, which returns null for unsupported values, and
 * parse relies on the framework Parse methods. The overridden operators compute results for
 * accepted operands; comparisons return false and arithmetic returns null when an operand is
 * rejected. Operators a type does not override, such as addition for DateTime, keep the base
 * behaviour of reporting the operation as undefined.
 */
using System;
using System.Diagnostics.Contracts;

namespace Ralsavel.Shell {
	/// <summary>
	/// Decimal type: int, long, double, float and decimal operands are all accepted and widened to
	/// decimal.
	/// </summary>
	public class VariableDecimalType : VariableType {
		public const string TypeName = "Decimal";

		protected override VariableCustomValue getCustomValue(object obj, ConfidenceFactor confidenceFactor) {
			return new VariableDecimalValue((decimal)obj, confidenceFactor);
		}

		/// <summary>
		/// Returns the widened value boxed as decimal, so an int 3 comes back as 3m. A null result
		/// tells the base class the operand is not numeric.
		/// </summary>
		protected override object getCheckedObject(object obj) {
			var result = GetConvertedObject(obj);
			if (result != null)
				return (decimal)result;
			return null;
		}
		
		/// <summary>
		/// decimal.Parse uses the current culture's number format. It throws FormatException or
		/// OverflowException for text it cannot represent, before Parse's own check runs.
		/// </summary>
		protected override object parse(string value) {
			return decimal.Parse(value);
		}

		/// <summary>
		/// Each operand is checked with GetConvertedObject and its widened decimal value is
		/// used for the comparison.
		/// </summary>
		protected override bool aboveOperation(object obj1, object obj2) {
			if (GetConvertedObject(obj1) != null && GetConvertedObject(obj2) != null)
				return GetConvertedObject(obj1).Value > GetConvertedObject(obj2).Value;
			return false;
		}
		/// <summary>
		/// Like the other comparisons, a rejected operand gives false rather than an exception. So
		/// for 5 and a string, equalsOperation and notEqualsOperation both return false.
		/// </summary>
		protected override bool aboveOrEqualsOperation(object obj1, object obj2) {
			if (GetConvertedObject(obj1) != null && GetConvertedObject(obj2) != null)
				return GetConvertedObject(obj1).Value >= GetConvertedObject(obj2).Value;
			return false;
		}
		/// <summary>
		/// When called through Add, obj1 has already passed getCheckedObject and arrives as a
		/// decimal. A sum beyond the decimal range throws OverflowException.
		/// </summary>
		protected override object addOperation(object obj1, object obj2, ref string resultingType) {
			if (GetConvertedObject(obj1) != null && GetConvertedObject(obj2) != null)
				return (decimal)obj1 + (decimal)obj2;
			return null;
		}
		/// <summary>
		/// Decrements by one, so 2.5 becomes 1.5.
		/// </summary>
		protected override object decOperation(object obj, ref string resultingType) {
			if (GetConvertedObject(obj) != null)
				return (decimal)obj - 1;
			return null;
		}
		/// <summary>
		/// A zero divisor throws DivideByZeroException.
		/// </summary>
		protected override object divideOperation(object obj1, object obj2, ref string resultingType) {
			if (GetConvertedObject(obj1) != null && GetConvertedObject(obj2) != null)
				return (decimal)obj1 / (decimal)obj2;
			return null;
		}
		/// <summary>
		/// Values are compared after widening, so int 2 and decimal 2.0 are equal.
		/// </summary>
		protected override bool equalsOperation(object obj1, object obj2) {
			if (GetConvertedObject(obj1) != null && GetConvertedObject(obj2) != null)
				return GetConvertedObject(obj1).Value == GetConvertedObject(obj2).Value;
			return false;
		}
		/// <summary>
		/// Increments by one, so 2.5 becomes 3.5.
		/// </summary>
		protected override object incOperation(object obj, ref string resultingType) {
			if (GetConvertedObject(obj) != null)
				return (decimal)obj + 1;
			return null;
		}
		protected override bool lessOperation(object obj1, object obj2) {
			if (GetConvertedObject(obj1) != null && GetConvertedObject(obj2) != null)
				return GetConvertedObject(obj1).Value < GetConvertedObject(obj2).Value;
			return false;
		}
		protected override bool lessOrEqualsOperation(object obj1, object obj2) {
			if (GetConvertedObject(obj1) != null && GetConvertedObject(obj2) != null)
				return GetConvertedObject(obj1).Value <= GetConvertedObject(obj2).Value;
			return false;
		}
		/// <summary>
		/// Negation turns 4.2 into -4.2. The decimal range is symmetric, so negation cannot
		/// overflow.
		/// </summary>
		protected override object minusOperation(object obj, ref string resultingType) {
			if (GetConvertedObject(obj) != null)
				return -(decimal)obj;
			return null;
		}
		/// <summary>
		/// The remainder keeps the dividend's sign: 7.5 % 2 is 1.5 and -7.5 % 2 is -1.5. A zero
		/// divisor throws DivideByZeroException.
		/// </summary>
		protected override object modOperation(object obj1, object obj2, ref string resultingType) {
			if (GetConvertedObject(obj1) != null && GetConvertedObject(obj2) != null)
				return (decimal)obj1 % (decimal)obj2;
			return null;
		}
		/// <summary>
		/// A product beyond the decimal range throws OverflowException.
		/// </summary>
		protected override object multOperation(object obj1, object obj2, ref string resultingType) {
			if (GetConvertedObject(obj1) != null && GetConvertedObject(obj2) != null)
				return (decimal)obj1 * (decimal)obj2;
			return null;
		}
		protected override bool notEqualsOperation(object obj1, object obj2) {
			if (GetConvertedObject(obj1) != null && GetConvertedObject(obj2) != null)
				return GetConvertedObject(obj1).Value != GetConvertedObject(obj2).Value;
			return false;
		}
		protected override object subtractOperation(object obj1, object obj2, ref string resultingType) {
			if (GetConvertedObject(obj1) != null && GetConvertedObject(obj2) != null)
				return (decimal)obj1 - (decimal)obj2;
			return null;
		}
		
		/// <summary>
		/// int and long convert exactly. double and float use the explicit conversion, which throws
		/// OverflowException for NaN, infinities or magnitudes above about 7.9e28 (1e30, for
		/// instance). Any other type, including null and strings, yields null.
		/// </summary>
		public static decimal? GetConvertedObject(object obj) {
			if (obj is int)
				return (int)obj;
			if (obj is long)
				return (long)obj;
			if (obj is double)
				return (decimal?)(double)obj;
			if (obj is float)
				return (decimal?)(float)obj;
			if (obj is decimal)
				return (decimal)obj;
			return null;
		}
	}
	/// <summary>
	/// Date type: only DateTime values are accepted, and no other type is converted.
	/// </summary>
	public class VariableDateTimeType : VariableType {
		public const string TypeName = "DateTime";

		protected override VariableCustomValue getCustomValue(object obj, ConfidenceFactor confidenceFactor) {
			return new VariableDateTimeValue((DateTime)obj, confidenceFactor);
		}

		protected override object getCheckedObject(object obj) {
			var result = GetConvertedObject(obj);
			if (result != null)
				return (DateTime)result;
			return null;
		}
		
		/// <summary>
		/// DateTime.Parse reads the text with the current culture and throws FormatException when
		/// it cannot parse it.
		/// </summary>
		protected override object parse(string value) {
			return DateTime.Parse(value);
		}
		
		protected override bool aboveOperation(object obj1, object obj2) {
			if (GetConvertedObject(obj1) != null && GetConvertedObject(obj2) != null)
				return (DateTime)obj1 > (DateTime)obj2;
			return false;
		}
		protected override bool aboveOrEqualsOperation(object obj1, object obj2) {
			if (GetConvertedObject(obj1) != null && GetConvertedObject(obj2) != null)
				return (DateTime)obj1 >= (DateTime)obj2;
			return false;
		}
		/// <summary>
		/// DateTime equality compares ticks only, so two values that differ only in Kind are equal.
		/// </summary>
		protected override bool equalsOperation(object obj1, object obj2) {
			if (GetConvertedObject(obj1) != null && GetConvertedObject(obj2) != null)
				return (DateTime)obj1 == (DateTime)obj2;
			return false;
		}
		protected override bool lessOperation(object obj1, object obj2) {
			if (GetConvertedObject(obj1) != null && GetConvertedObject(obj2) != null)
				return (DateTime)obj1 < (DateTime)obj2;
			return false;
		}
		protected override bool lessOrEqualsOperation(object obj1, object obj2) {
			if (GetConvertedObject(obj1) != null && GetConvertedObject(obj2) != null)
				return (DateTime)obj1 <= (DateTime)obj2;
			return false;
		}
		protected override bool notEqualsOperation(object obj1, object obj2) {
			if (GetConvertedObject(obj1) != null && GetConvertedObject(obj2) != null)
				return (DateTime)obj1 != (DateTime)obj2;
			return false;
		}
		/// <summary>
		/// Subtracting two dates produces a TimeSpan; two values 90 minutes apart give 01:30:00.
		/// </summary>
		protected override object subtractOperation(object obj1, object obj2, ref string resultingType) {
			if (GetConvertedObject(obj1) != null && GetConvertedObject(obj2) != null) {
				return (DateTime)obj1 - (DateTime)obj2;
			}
			return null;
		}
		public static DateTime? GetConvertedObject(object obj) {
			if (obj is DateTime)
				return (DateTime)obj;
			return null;
		}
	}
	/// <summary>
	/// Time interval type: only TimeSpan values are accepted. It supports addition, subtraction,
	/// negation and the comparisons.
	/// </summary>
	public class VariableTimeSpanType : VariableType {
		public const string TypeName = "TimeSpan";
		protected override VariableCustomValue getCustomValue(object obj, ConfidenceFactor confidenceFactor) {
			return new VariableTimeSpanValue((TimeSpan)obj, confidenceFactor);
		}
		
		protected override object getCheckedObject(object obj) {
			var result = GetConvertedObject(obj);
			if (result != null)
				return (TimeSpan)result;
			return null;
		}
		
		/// <summary>
		/// TimeSpan.Parse accepts text such as 1:30:00 and throws FormatException or
		/// OverflowException for anything it cannot read.
		/// </summary>
		protected override object parse(string value) {
			return TimeSpan.Parse(value);
		}

		protected override bool aboveOperation(object obj1, object obj2) {
			if (GetConvertedObject(obj1) != null && GetConvertedObject(obj2) != null)
				return (TimeSpan)obj1 > (TimeSpan)obj2;
			return false;
		}
		protected override bool aboveOrEqualsOperation(object obj1, object obj2) {
			if (GetConvertedObject(obj1) != null && GetConvertedObject(obj2) != null)
				return (TimeSpan)obj1 >= (TimeSpan)obj2;
			return false;
		}
		/// <summary>
		/// 01:30 plus 00:45 gives 02:15. A sum past TimeSpan.MaxValue throws OverflowException.
		/// </summary>
		protected override object addOperation(object obj1, object obj2, ref string resultingType) {
			if (GetConvertedObject(obj1) != null && GetConvertedObject(obj2) != null)
				return ((TimeSpan)obj1 + (TimeSpan)obj2);
			return null;
		}
		protected override bool equalsOperation(object obj1, object obj2) {
			if (GetConvertedObject(obj1) != null && GetConvertedObject(obj2) != null)
				return (TimeSpan)obj1 == (TimeSpan)obj2;
			return false;
		}
		protected override bool lessOperation(object obj1, object obj2) {
			if (GetConvertedObject(obj1) != null && GetConvertedObject(obj2) != null)
				return (TimeSpan)obj1 < (TimeSpan)obj2;
			return false;
		}
		protected override bool lessOrEqualsOperation(object obj1, object obj2) {
			if (GetConvertedObject(obj1) != null && GetConvertedObject(obj2) != null)
				return (TimeSpan)obj1 <= (TimeSpan)obj2;
			return false;
		}
		/// <summary>
		/// Negating TimeSpan.MinValue throws OverflowException, because its positive counterpart is
		/// out of range.
		/// </summary>
		protected override object minusOperation(object obj, ref string resultingType) {
			if (GetConvertedObject(obj) != null)
				return -(TimeSpan)obj;
			return null;
		}
		protected override bool notEqualsOperation(object obj1, object obj2) {
			if (GetConvertedObject(obj1) != null && GetConvertedObject(obj2) != null)
				return (TimeSpan)obj1 != (TimeSpan)obj2;
			return false;
		}
		/// <summary>
		/// 90 minutes minus 30 minutes gives 01:00:00.
		/// </summary>
		protected override object subtractOperation(object obj1, object obj2, ref string resultingType) {
			if (GetConvertedObject(obj1) != null && GetConvertedObject(obj2) != null)
				return ((TimeSpan)obj1 - (TimeSpan)obj2);
			return null;
		}
		
		/// <summary>
		/// Returns a value only for a boxed TimeSpan; null and every other type yield null.
		/// </summary>
		public static TimeSpan? GetConvertedObject(object obj) {
			if (obj is TimeSpan)
				return (TimeSpan)obj;
			return null;
		}
	}
}
