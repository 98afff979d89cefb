/*
 * Pulls directive values out of a source string with a regex. The regex object supplies the
 * pattern and the capture group name. Extract collects that group's text from every match into a
 * results object that also keeps the source. The static helpers build an extractor for C# using
 * directives or const string declarations and run it in one call.
 */
using Ralsavel.ObjectModel;

namespace Ralsavel.Core.SourceCode
{
    public sealed class CodeDirectiveExtractor : ICodeContainer
    {
        // private fields
        private string sourceString;
        private ICodeDirectiveRegex directiveRegex;

        // public properties
        public string SourceString
        {
            get { return this.sourceString; }
            set
            {
                CommonAssertions.AssertStringIsNotNullOrEmpty(value);
                this.sourceString = value;
            }
        }
        public ICodeDirectiveRegex DirectiveRegex
        {
            get { return this.directiveRegex; }
            set
            {
                CommonAssertions.AssertObjectIsNotNull(value);
                this.directiveRegex = value;
            }
        }

        // constructors
        public CodeDirectiveExtractor(string sourceString, ICodeDirectiveRegex directiveRegex)
        {
            this.SourceString = sourceString;
            this.DirectiveRegex = directiveRegex;
        }

        // methods
        public CodeDirectiveExtractorResults Extract()
        {
            // GetRegex builds a new Regex from the template on every call.
            var results = this.SourceString.FullMatches(this.DirectiveRegex.GetRegex());
            var valuesList = new TupleList<string>();
            foreach (var item in results)
                valuesList += item.Groups[this.DirectiveRegex.GroupName].ToString();
            return new CodeDirectiveExtractorResults(this.sourceString, valuesList);
        }

        // static methods
        public static CodeDirectiveExtractorResults ExtractDirectives(string sourceString, ICodeDirectiveRegex directiveRegex)
        {
            // Construction goes through the property setters, so static calls get the same checks
            // as direct use.
            return new CodeDirectiveExtractor(sourceString, directiveRegex).Extract();
        }
        public static CodeDirectiveExtractorResults ExtractUsingDirectives(string sourceString)
        {
            return CodeDirectiveExtractor.ExtractDirectives(sourceString, CodeDirectiveRegex.CreateCSharpUsingDirective());
        }
        public static CodeDirectiveExtractorResults ExtractConstDirectives(string sourceString)
        {
            return CodeDirectiveExtractor.ExtractDirectives(sourceString, CodeDirectiveRegex.CreateConstDirective());
        }
    }
}
