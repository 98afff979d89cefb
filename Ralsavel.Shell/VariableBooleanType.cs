/*
 * Defines the built-in Boolean variable type. It declares eight supported operations as contract
 * flags, and each flag has a matching override below that unboxes its operands to bool. It also
 * turns raw objects and text into bool. The operation overrides cast straight to bool, so they
 * rely on getting boxed bools; any other object throws InvalidCastException.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Ralsavel.Shell
{
	/// <summary>
	/// Логический тип переменной.
	/// </summary>
	[Serializable]
	public class VariableBooleanType : VariableType
	{
		public const string TypeName = "Boolean";

		/// <summary>
		/// A derived type can reuse these eight Boolean operations and append its own contract
		/// items and conversions. The flags here must stay in step with the overrides below.
		/// </summary>
		protected VariableBooleanType(string name, IEnumerable<VariableTypeContractItem> extraContractItems,
			IEnumerable<VariableTypeConversion> extraConversions)
			: base(name, GetDefaultContractItems(
				VariableTypeContract.And | VariableTypeContract.Or | VariableTypeContract.Xor | VariableTypeContract.Neg
				| VariableTypeContract.True | VariableTypeContract.False | VariableTypeContract.Equals
				| VariableTypeContract.NotEquals).Concat(extraContractItems), extraConversions)
		{
		}

		/// <summary>
		/// Passes no extra contract items and an empty conversion array, so this type adds no
		/// conversions of its own.
		/// </summary>
		public VariableBooleanType() : this(TypeName, EmptyContractItems, new VariableTypeConversion[0])
		{
		}

		protected override VariableCustomValue getCustomValue(object obj, ConfidenceFactor confidenceFactor)
		{
			return new VariableBooleanValue((bool)obj, confidenceFactor);
		}

		protected override object getCheckedObject(object obj)
		{
			return GetConvertedObject(obj);
		}

		/// <summary>
		/// Accepts the .NET spellings (true/false, any case). Failure gives null.
		/// </summary>
		protected override object parse(string value)
		{
			bool result;
			// bool.TryParse ignores case and surrounding whitespace, so " TRUE " gives true. "1",
			// "yes" and an empty string all give null.
			if (bool.TryParse(value, out result))
				return result;

			return null;
		}

		protected override object andOperation(object obj1, object obj2, ref string resultingType)
		{
			// The non-short-circuit & and | are used because both operands are already evaluated
			// values.
			return (bool)obj1 & (bool)obj2;
		}

		protected override object orOperation(object obj1, object obj2, ref string resultingType)
		{
			return (bool)obj1 | (bool)obj2;
		}

		protected override object xorOperation(object obj1, object obj2, ref string resultingType)
		{
			return (bool)obj1 ^ (bool)obj2;
		}

		protected override bool negOperation(object obj)
		{
			return !(bool)obj;
		}

		protected override bool trueOperation(object obj)
		{
			return (bool)obj;
		}

		protected override bool falseOperation(object obj)
		{
			return !(bool)obj;
		}

		protected override bool equalsOperation(object obj1, object obj2)
		{
			return (bool)obj1 == (bool)obj2;
		}

		protected override bool notEqualsOperation(object obj1, object obj2)
		{
			return (bool)obj1 != (bool)obj2;
		}

		/// <summary>
		/// Only a boxed bool passes. For example, the int 1 gives null rather than true.
		/// </summary>
		public static bool? GetConvertedObject(object obj)
		{
			if (obj is bool)
				return (bool?)obj;

			return null;
		}
	}
}
