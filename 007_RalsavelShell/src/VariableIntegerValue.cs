using Ralsavel.Shell.Confidence;
using System.Diagnostics.CodeAnalysis;

namespace Ralsavel.Shell
{
    /// <summary>This class represents an integer customized value of a variable.</summary>
    public sealed class VariableIntegerValue : VariableConfidenceValue
    {
        /// <summary>Gets and sets the value of a variable.</summary>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public long Value
        {
            // The unboxing cast throws InvalidCastException if Object holds a type other than
            // long, and NullReferenceException if it is null.
            get { return (long)Object; }
            set { base.Object = value; }
        }

        /// <summary>The implicit cast for simple setting the value of an integer custom value.</summary>
        public static implicit operator VariableIntegerValue(long value)
        {
            // Each conversion creates a new instance, so no value object is shared.
            return new VariableIntegerValue { Value = value };
        }
    }
}
