using Ralsavel.Shell.Confidence;
using System.Diagnostics.CodeAnalysis;

namespace Ralsavel.Shell
{
    /// <summary>This class represents a string customized value of a variable.</summary>
    public sealed class VariableStringValue : VariableConfidenceValue
    {
        /// <summary>Gets and sets the value of a variable.</summary>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public string Value
        {
            // A null Object gives null here without throwing.
            get { return (string)Object; }
            set { base.Object = value; }
        }

        /// <summary>The implicit cast for simple setting the value of a string custom value.</summary>
        public static implicit operator VariableStringValue(string value)
        {
            return new VariableStringValue { Value = value };
        }
    }
}
