/*
 * Builds the pattern for one kind of directive line. The pattern is optional leading whitespace,
 * the keyword in RegexName, at least one space or tab, the group marker, ValueRegex, an optional
 * semicolon, and trailing spaces or tabs. The factory methods preset ValueRegex and
 * EndsWithSemicolon for C# using directives and const string declarations.
 */
using System.Text;

namespace Ralsavel.Core.SourceCode
{
    public partial class CodeDirectiveRegex : CodeRegex, ICodeDirectiveRegex
    {
        // private fields
        private string name;
        private string valueRegex;

        // protected properties
        protected string RegexName { get; private set; }

        // public properties
        public string Name
        {
            get { return this.name; }
            set
            {
                CommonAssertions.AssertStringIsNotNullOrEmpty(value);
                this.name = value;
            }
        }
        public string ValueRegex
        {
            get { return this.valueRegex; }
            set
            {
                CommonAssertions.AssertStringIsNotNullOrEmpty(value);
                this.valueRegex = value;
            }
        }

        public bool EndsWithSemicolon { get; set; }

        // protected methods
        protected override void ConstructTemplateBuilder(StringBuilder builder)
        {
            // [\s\r\n]* lets the directive follow blank lines or indentation. [ \t]+ requires at
            // least one space or tab after the keyword on the same line.
            builder.Append(@"[\s\r\n]*").Append(this.RegexName).Append(@"[ \t]+");
            AddGroupToBuilder(builder, this.GroupName);
            builder.Append(this.ValueRegex);
            if (this.EndsWithSemicolon)
                builder.Append(@"[ \t]*;");
            // Trailing spaces and tabs are consumed; line breaks are not.
            builder.Append("[ \t]*");
        }

        // public methods
        public static CodeDirectiveRegex CreateCSharpUsingDirective(string groupName = CodeRegex.DefaultGroupName)
        {
            // The value is a basic word with up to two optional words after it. The first optional
            // word follows a literal dot. The second follows an unescaped '.', so any single char
            // may precede that word.
            return new CodeDirectiveRegex(groupName)
            {
                ValueRegex = CodeRegexConstants.CsharpBasicWord +
                    @"(\." + CodeRegexConstants.CsharpBasicWord + ")?(." + CodeRegexConstants.CsharpBasicWord + ")?",
                EndsWithSemicolon = true,
            };
        }
        public static ICodeDirectiveRegex CreateConstDirective(string groupName = CodeRegex.DefaultGroupName)
        {
            // [^\"]* stops at the first double quote, so a value containing an escaped quote does
            // not match as a whole.
            return new CodeDirectiveRegex(groupName)
            {
                ValueRegex = "string " + CodeRegexConstants.CsharpBasicWord + @"[ \t]*=[ \t]*\""[^\""]*\""",
                EndsWithSemicolon = true,
            };
        }
    }
}
