/*
 * Builds a regex template that finds a variable next to an operation string. In postfix form the
 * variable comes first and the operation follows it; in prefix form the operation comes first. The
 * base class CodeVarRegex supplies the variable prefix, group name and variable template, and this
 * class only arranges the pieces around that template. The factory methods cover a default case
 * for plain assignment and a case where both sides of the operation are involved.
 */
using System.Text;

namespace Ralsavel.Core.SourceCode
{
    public sealed class CodeVarAssignmentRegex : CodeVarRegex, ICodeVarAssignmentRegex
    {
        /// <summary>
        /// Matches a run of whitespace of any length, including none.
        /// </summary>
        private const string spacesRegex = @"[\s\r\n]*";
        public string OperationString { get; set; }
        public bool BothSides { get; set; }
        public bool PrefixForm { get; set; }
        /// <summary>
        /// Each flag is decoded into its own boolean by masking, so a flags value of BothSides |
        /// PrefixForm sets both properties to true.
        /// </summary>
        public CodeVarAssignmentRegex(string operationString, CodeVarAssignmentFlags flags, string varPrefix = "$", string groupName = "var")
            : base(varPrefix, groupName)
        {
            this.OperationString = operationString;
            this.BothSides = (flags & CodeVarAssignmentFlags.BothSides) != CodeVarAssignmentFlags.None;
            this.PrefixForm = (flags & CodeVarAssignmentFlags.PrefixForm) != CodeVarAssignmentFlags.None;
        }
        /// <summary>
        /// Appends the pieces in order. In prefix form that is the operation, optional whitespace
        /// and then the variable template. Otherwise it is the variable template, an optional tail,
        /// optional whitespace and then the operation.
        /// </summary>
        protected override void ConstructTemplateBuilder(StringBuilder builder)
        {
            if (this.PrefixForm)
            {
                CodeRegex.AddStringToBuilder(builder, this.OperationString);
                builder.Append(spacesRegex);
            }
            this.AddAnyTemplateToBuilder(builder);
            if (!this.PrefixForm)
            {
                // The lazy tail lets member access, indexers, calls or generic arguments follow
                // the variable before the operation, for example ".y[0] " in "$x.y[0] = 1".
                builder.Append(@"[\.\,\w\[\]\(\)\<\>\s]*?");
                builder.Append(spacesRegex);
                CodeRegex.AddStringToBuilder(builder, this.OperationString);
            }
        }
        public static CodeVarAssignmentRegex Create(string varPrefix = "$", string groupName = "var")
        {
            // Uses the operation string "=[^=]" with no flags, so the variable template comes
            // before the operation.
            return new CodeVarAssignmentRegex("=[^=]", CodeVarAssignmentFlags.None, varPrefix, groupName);
        }
        /// <summary>
        /// Always sets BothSides, and adds PrefixForm only when prefixForm is true.
        /// </summary>
        public static CodeVarAssignmentRegex CreateBothSides(string operationString, bool prefixForm = false, string varPrefix = "$", string groupName = "var")
        {
            CodeVarAssignmentFlags flags = prefixForm ? CodeVarAssignmentFlags.PrefixForm : CodeVarAssignmentFlags.None;
            return new CodeVarAssignmentRegex(operationString, CodeVarAssignmentFlags.BothSides | flags, varPrefix, groupName);
        }
    }
}
