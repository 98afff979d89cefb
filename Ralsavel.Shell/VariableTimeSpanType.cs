/*
 * Variable type for TimeSpan values. It parses text and supports addition, subtraction, unary
 * minus and the six comparisons on unboxed TimeSpans; subclasses can add contract items and
 * conversions.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Ralsavel.Shell
{
	[Serializable]
	public class VariableTimeSpanType : VariableType
	{
		public const string TypeName = "TimeSpan";

		protected VariableTimeSpanType(string name, IEnumerable<VariableTypeContractItem> extraContractItems,
			IEnumerable<VariableTypeConversion> extraConversions)
			: base(name, GetDefaultContractItems(
				VariableTypeContract.Add | VariableTypeContract.Subtract | VariableTypeContract.Minus
				| VariableTypeContract.Less | VariableTypeContract.Above | VariableTypeContract.LessOrEquals
				| VariableTypeContract.AboveOrEquals | VariableTypeContract.Equals | VariableTypeContract.NotEquals)
				.Concat(extraContractItems), extraConversions)
		{
		}

		public VariableTimeSpanType() : this(TypeName, EmptyContractItems, new VariableTypeConversion[0])
		{
		}

		protected override VariableCustomValue getCustomValue(object obj, ConfidenceFactor confidenceFactor)
		{
			// Unboxes directly, so obj must be a boxed TimeSpan or the cast throws.
			return new VariableTimeSpanValue((TimeSpan)obj, confidenceFactor);
		}

		protected override object getCheckedObject(object obj)
		{
			return GetConvertedObject(obj);
		}

		protected override object parse(string value)
		{
			TimeSpan ts;

			// TimeSpan.TryParse accepts forms such as "1.02:30:00" (one day, two hours, thirty
			// minutes); text that fails to parse gives null.
			if (TimeSpan.TryParse(value, out ts))
				return ts;

			return null;
		}

		protected override bool aboveOperation(object obj1, object obj2)
		{
			return ((TimeSpan)obj1 > (TimeSpan)obj2);
		}

		protected override bool aboveOrEqualsOperation(object obj1, object obj2)
		{
			return ((TimeSpan)obj1 >= (TimeSpan)obj2);
		}

		protected override object addOperation(object obj1, object obj2, ref string resultingType)
		{
			// A sum beyond the TimeSpan range throws OverflowException; resultingType is not
			// assigned here.
			return ((TimeSpan)obj1 + (TimeSpan)obj2);
		}

		protected override bool equalsOperation(object obj1, object obj2)
		{
			return ((TimeSpan)obj1 == (TimeSpan)obj2);
		}

		protected override bool lessOperation(object obj1, object obj2)
		{
			return ((TimeSpan)obj1 < (TimeSpan)obj2);
		}

		protected override bool lessOrEqualsOperation(object obj1, object obj2)
		{
			return ((TimeSpan)obj1 <= (TimeSpan)obj2);
		}

		protected override object minusOperation(object obj, ref string resultingType)
		{
			// Negating TimeSpan.MinValue throws OverflowException, because its positive
			// counterpart is out of range.
			return (-(TimeSpan)obj);
		}

		protected override bool notEqualsOperation(object obj1, object obj2)
		{
			return ((TimeSpan)obj1 != (TimeSpan)obj2);
		}

		protected override object subtractOperation(object obj1, object obj2, ref string resultingType)
		{
			return ((TimeSpan)obj1 - (TimeSpan)obj2);
		}

		public static TimeSpan? GetConvertedObject(object obj)
		{
			// A TimeSpan? that holds a value boxes as a plain TimeSpan, so getCheckedObject
			// returns either a boxed TimeSpan or null for any other input.
			if (obj is TimeSpan)
				return (TimeSpan?)obj;

			return null;
		}
	}
}
