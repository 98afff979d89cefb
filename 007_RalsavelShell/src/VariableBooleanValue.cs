using Ralsavel.Shell.Confidence;
using System.Diagnostics.CodeAnalysis;

namespace Ralsavel.Shell
{
    /// <summary>This class represents a boolean customized value of a variable.</summary>
    public sealed class VariableBooleanValue : VariableConfidenceValue
    {
        /// <summary>Gets and sets the value of a variable.</summary>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public bool Value
        {
            // The unboxing cast throws if Object is null or holds anything other than a bool.
            get { return (bool)Object; }
            set { base.Object = value; }
        }

        /// <summary>The implicit cast for simple setting the value of a boolean custom value.</summary>
        public static implicit operator VariableBooleanValue(bool value)
        {
            return new VariableBooleanValue { Value = value };
        }
    }
}
