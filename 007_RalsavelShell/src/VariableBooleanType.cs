/*
 * Defines the boolean variable type. Text becomes a value through bool.Parse. Each operation first
 * casts its boxed operands to bool? through GetConvertedObject. Operations that read .Value throw
 * on a null operand, while the lifted comparisons accept null.
 */
using Ralsavel.Shared;
using Ralsavel.Shell.Confidence;

namespace Ralsavel.Shell
{
    /// <summary>This variable type represents a boolean type.</summary>
    public class VariableBooleanType : VariableType
    {
        /// <summary>The <b>&quot;Boolean&quot;</b> value is the name of a structure that is used to make an 
        /// <i>instance</i> of the <see cref="VariableBooleanType"/> class.</summary>
        public const string TypeName = "Boolean";

        protected override VariableCustomValue getCustomValue(object obj, ConfidenceFactor confidenceFactor)
        {
            return new VariableBooleanValue { Value = ((bool?)obj).SafeValue(), ConfidenceFactor = confidenceFactor };
        }

        protected override object getCheckedObject(object obj)
        {
            return ((bool?)obj).SafeValue();
        }

        protected override object parse(string value)
        {
            // bool.Parse ignores case and surrounding whitespace, so " TRUE " gives true; any
            // other text throws FormatException.
            return bool.Parse(value);
        }

        protected override object andOperation(object obj1, object obj2, ref string resultingType)
        {
            // Short-circuits: when obj1 is false, obj2 is never converted.
            return GetConvertedObject(obj1).Value && GetConvertedObject(obj2).Value;
        }

        protected override bool equalsOperation(object obj1, object obj2)
        {
            // Lifted equality on bool?, so two nulls compare equal and null never equals false.
            return GetConvertedObject(obj1) == GetConvertedObject(obj2);
        }

        protected override bool falseOperation(object obj)
        {
            // True only for a boxed false; null gives false here, and trueOperation works the same
            // way.
            return GetConvertedObject(obj) == false;
        }

        protected override bool negOperation(object obj)
        {
            return GetConvertedObject(obj).Value == false;
        }

        protected override bool notEqualsOperation(object obj1, object obj2)
        {
            return GetConvertedObject(obj1) != GetConvertedObject(obj2);
        }

        protected override object orOperation(object obj1, object obj2, ref string resultingType)
        {
            return GetConvertedObject(obj1).Value || GetConvertedObject(obj2).Value;
        }

        protected override bool trueOperation(object obj)
        {
            return GetConvertedObject(obj) == true;
        }

        protected override object xorOperation(object obj1, object obj2, ref string resultingType)
        {
            // Lifted xor: a null operand gives null rather than throwing.
            return GetConvertedObject(obj1) ^ GetConvertedObject(obj2);
        }

        public static bool? GetConvertedObject(object obj)
        {
            // A boxed value of any other type throws InvalidCastException.
            return (bool?)obj;
        }
    }
}
