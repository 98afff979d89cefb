/*
 * Serves as a variable type that yields null for the custom value, the checked object and the
 * parsed text; VariableRealType creates instances of it to name its Integer and Decimal conversion
 * targets.
 */
using Ralsavel.Shell.Confidence;

namespace Ralsavel.Shell
{
    /// <summary>This type is used for compile-time checking of variable types.</summary>
    public sealed class VariableFakeType : VariableType
    {
        protected override VariableCustomValue getCustomValue(object obj, ConfidenceFactor confidenceFactor)
        {
            return null;
        }

        protected override object getCheckedObject(object obj)
        {
            return null;
        }

        protected override object parse(string value)
        {
            return null;
        }
    }
}
