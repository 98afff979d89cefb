using System;

namespace Ralsavel.Core.SourceCode
{
    /// <summary>
    /// A one-line, length-capped preview of source text for messages.
    /// </summary>
    public sealed class CodeTextPreview : ICodeContainer
    {
        // private fields
        private string sourceString;
        private int maxLength;

        // public properties
        public bool ReplaceEndOfLine { get { return this.EndOfLineReplacer != null; } set { this.EndOfLineReplacer = value ? (this.EndOfLineReplacer ?? ' ') : (char?)null; } }
        public char? EndOfLineReplacer { get; set; }
        public int MaxLength
        {
            get { return this.maxLength; }
            set
            {
                CommonAssertions.AssertIntegerIsGreaterThanZero(value);
                this.maxLength = value;
            }
        }
        public string SourceString
        {
            get { return this.sourceString; }
            set
            {
                CommonAssertions.AssertStringIsNotNullOrEmpty(value);
                this.sourceString = value;
            }
        }

        // constructors
        public CodeTextPreview(string sourceString, int maxLength = default(int), char? endOfLineReplacer = ' ')
        {
            this.SourceString = sourceString;
            // The MaxLength setter rejects zero, so the default of 0 for maxLength leaves the field
            // unset and GetPreview uses its fallback.
            if (maxLength != default(int))
                this.MaxLength = maxLength;
            this.EndOfLineReplacer = endOfLineReplacer;
        }

        // methods
        public string GetPreview()
        {
            // setting the length
            int length;
            if (this.MaxLength == default(int))
                length = RS.ResultWindowSize;
            else
                length = this.MaxLength;
            // we must truncate the result window because it exceeds its limit
            var returnValue = this.SourceString.Substring(0, length > this.SourceString.Length ? this.SourceString.Length : length);
            // if the source string was truncated
            if (this.SourceString.Length > length)
            {
                // appending three points as result preview mark
                returnValue += "...";
            }
            // replacing end of lines ("\r\n" or "\n") by a replacer
            if (this.ReplaceEndOfLine)
            {
                // "\r\n" is first collapsed to "\n" so each line break becomes exactly one
                // replacer char.
                returnValue = returnValue.Replace("\r\n", "\n");
                returnValue = returnValue.Replace('\n', this.EndOfLineReplacer ?? ' '); // space is the default value
            }
            // Tabs always become spaces, whether or not line breaks are being replaced.
            returnValue = returnValue.Replace('\t', ' ');
            return returnValue;
        }

        // overriden methods
        public override string ToString()
        {
            return this.GetPreview();
        }
    }
}
