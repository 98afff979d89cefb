/*
 * Variable type for DateTime values. It parses text, compares values with the six relational
 * operators and subtracts two dates to give a TimeSpan-typed result; subclasses can add contract
 * items and conversions.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Ralsavel.Shell
{
	[Serializable]
	public class VariableDateTimeType : VariableType
	{
		public const string TypeName = "DateTime";

		protected VariableDateTimeType(string name, IEnumerable<VariableTypeContractItem> extraContractItems,
			IEnumerable<VariableTypeConversion> extraConversions)
			: base(name, GetDefaultContractItems(
				VariableTypeContract.Subtract | VariableTypeContract.Less | VariableTypeContract.Above
				| VariableTypeContract.LessOrEquals| VariableTypeContract.AboveOrEquals | VariableTypeContract.Equals
				| VariableTypeContract.NotEquals)
				.Concat(extraContractItems), extraConversions)
		{
		}

		public VariableDateTimeType() : this(TypeName, EmptyContractItems, new VariableTypeConversion[0])
		{
		}

		protected override VariableCustomValue getCustomValue(object obj, ConfidenceFactor confidenceFactor)
		{
			// Unboxes directly, so obj must be a boxed DateTime or the cast throws.
			return new VariableDateTimeValue((DateTime)obj, confidenceFactor);
		}

		protected override object getCheckedObject(object obj)
		{
			return GetConvertedObject(obj);
		}

		protected override object parse(string value)
		{
			DateTime result;

			// DateTime.TryParse uses the current culture; text that fails to parse gives null
			// instead of an exception.
			if (DateTime.TryParse(value, out result))
				return result;

			return null;
		}

		protected override bool aboveOperation(object obj1, object obj2)
		{
			return ((DateTime)obj1 > (DateTime)obj2);
		}

		protected override bool aboveOrEqualsOperation(object obj1, object obj2)
		{
			return ((DateTime)obj1 >= (DateTime)obj2);
		}

		protected override bool equalsOperation(object obj1, object obj2)
		{
			return ((DateTime)obj1 == (DateTime)obj2);
		}

		protected override bool lessOperation(object obj1, object obj2)
		{
			return ((DateTime)obj1 < (DateTime)obj2);
		}

		protected override bool lessOrEqualsOperation(object obj1, object obj2)
		{
			return ((DateTime)obj1 <= (DateTime)obj2);
		}

		protected override bool notEqualsOperation(object obj1, object obj2)
		{
			return ((DateTime)obj1 != (DateTime)obj2);
		}

		protected override object subtractOperation(object obj1, object obj2, ref string resultingType)
		{
			// DateTime minus DateTime is a TimeSpan, so the result type is switched to the
			// TimeSpan variable type; 10:00 minus 08:30 on the same day gives 01:30:00.
			resultingType = VariableTimeSpanType.TypeName;
			return ((DateTime)obj1 - (DateTime)obj2);
		}

		public static DateTime? GetConvertedObject(object obj)
		{
			// A DateTime? that holds a value boxes as a plain DateTime, so getCheckedObject
			// returns either a boxed DateTime or null for any other input.
			if (obj is DateTime)
				return (DateTime?)obj;

			return null;
		}
	}
}
