/*
 * Wraps an optional char, such as a quote escape symbol, and converts to and from char and char?.
 * Through the char? path, '\0' counts as no value, so null and '\0' both leave HasValue false.
 * Set(char) always marks a value. Converting an empty or null wrapper back gives null for char?
 * and '\0' for char.
 */
namespace Ralsavel.Core.SourceCode
{
    public sealed class CodeSpecialSymbol
    {
        // private fields
        private char value;

        // public properties
        public bool HasValue { get; private set; }
        public char Value
        {
            get { return this.value; }
            set
            {
                // The Value setter also sets HasValue, so assigning '\0' here counts as a value.
                this.HasValue = true;
                this.value = value;
            }
        }

        // operators overloading
        public static implicit operator CodeSpecialSymbol(char? value)
        {
            return new CodeSpecialSymbol(value);
        }
        public static implicit operator CodeSpecialSymbol(char value)
        {
            return new CodeSpecialSymbol(value);
        }
        public static implicit operator char?(CodeSpecialSymbol value)
        {
            // A null wrapper and an empty one both convert to null, which is the test CodeChecker
            // relies on.
            if (value == null || !value.HasValue)
                return null;
            return value.Value;
        }
        public static explicit operator char(CodeSpecialSymbol value)
        {
            if (value == null || !value.HasValue)
                return default(char);
            return value.Value;
        }

        // constructors
        public CodeSpecialSymbol(char? value)
        {
            this.Set(value);
        }
        public CodeSpecialSymbol(char value)
        {
            this.Set(value);
        }

        // public methods
        public void Set(char? value)
        {
            if (value == null || value == default(char))
                this.HasValue = false;
            else
            {
                this.HasValue = true;
                this.Value = value.Value;
            }
        }
        public void Set(char value)
        {
            this.HasValue = true;
            this.Value = value;
        }

        public override string ToString()
        {
            // Prints Value even when HasValue is false, which then gives a one-char string holding
            // '\0'.
            return this.Value.ToString();
        }
        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            var symbol = obj as CodeSpecialSymbol;
            if (symbol == null) return false;
            return (this.HasValue == symbol.HasValue) && (this.Value == symbol.Value);
        }
        public override int GetHashCode()
        {
            return this.Value.GetHashCode();
        }
    }
}
