/*
 * Holds the char a check expected at the error position, together with its kind. HasValue is false
 * for '\0', which is the value the parameterless constructor leaves.
 */
namespace Ralsavel.Core.SourceCode
{
    public sealed class CodeCheckerExpectedChar
    {
        // public properties
        public char Value { get; private set; }
        public CodeCheckerCharType CharType { get; private set; }
        public bool HasValue { get { return (this.Value != default(char)); } }

        // constructors
        public CodeCheckerExpectedChar(char value, CodeCheckerCharType charType)
        {
            this.Value = value;
            this.CharType = charType;
        }
        public CodeCheckerExpectedChar()
        {
        }

        // methods
        public override string ToString()
        {
            return this.Value.ToString();
        }
    }
}
