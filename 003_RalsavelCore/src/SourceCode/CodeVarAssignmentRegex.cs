/*
 * Builds the pattern for a variable used with an operation string, allowing whitespace between the
 * parts. PrefixForm decides whether the operation comes before or after the first part. BothSides
 * decides whether a prefixed variable appears on both sides of the operation or only after it.
 */
using System.Text;

namespace Ralsavel.Core.SourceCode
{
    public sealed partial class CodeVarAssignmentRegex : CodeVarRegex, ICodeVarAssignmentRegex
    {
        // constants
        private const string spacesRegex = @"[\s\r\n]*";

        // protected methods
        protected override void ConstructTemplateBuilder(StringBuilder builder)
        {
            AddStringToBuilder(builder, spacesRegex);
            if (this.PrefixForm)
                AddStringToBuilder(builder, GetRegexString(this.OperationString));
            // With BothSides the captured variable comes before the operation; without it, the
            // only variable is added at the end.
            if (this.BothSides)
                this.AddAnyTemplateToBuilder(builder);
            AddStringToBuilder(builder, spacesRegex);
            if (!this.PrefixForm)
                AddStringToBuilder(builder, GetRegexString(this.OperationString));
            // The right side repeats only the escaped prefix, not a second group. Example: op "+="
            // with BothSides and prefix "$" gives spaces, \$ and the group, spaces, \+=, \$,
            // spaces.
            if (this.BothSides)
                AddStringToBuilder(builder, GetRegexString(this.VarPrefix));
            AddStringToBuilder(builder, spacesRegex);
            if (!this.BothSides)
                this.AddAnyTemplateToBuilder(builder);
        }

        // public properties
        public string OperationString { get; set; }
        public bool BothSides { get; set; }
        public bool PrefixForm { get; set; }

        // static methods
        public static CodeVarAssignmentRegex Create(string varPrefix = DefaultVarPrefix, string groupName = DefaultGroupName)
        {
            return new CodeVarAssignmentRegex() { VarPrefix = varPrefix, GroupName = groupName };
        }
        public static CodeVarAssignmentRegex CreateBothSides(string operationString, bool prefixForm = false,
            string varPrefix = DefaultVarPrefix, string groupName = DefaultGroupName)
        {
            return new CodeVarAssignmentRegex() { OperationString = operationString, BothSides = true,
                PrefixForm = prefixForm, VarPrefix = varPrefix, GroupName = groupName };
        }
    }
}
