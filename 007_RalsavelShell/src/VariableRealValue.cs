using Ralsavel.Shell.Confidence;
using System.Diagnostics.CodeAnalysis;

namespace Ralsavel.Shell
{
    /// <summary>This class represents a real customized value of a variable.</summary>
    public sealed class VariableRealValue : VariableConfidenceValue
    {
        /// <summary>Gets and sets the value of a variable.</summary>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public double Value
        {
            // The unboxing cast requires Object to hold a double; a boxed float or long throws
            // InvalidCastException.
            get { return (double)Object; }
            set { base.Object = value; }
        }

        /// <summary>The implicit cast for simple setting the value of a real custom value.</summary>
        public static implicit operator VariableRealValue(double value)
        {
            return new VariableRealValue { Value = value };
        }
    }
}
