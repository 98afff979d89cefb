/*
 * Pattern for any prefixed variable: the escaped VarPrefix followed by the group marker and
 * nothing else. Create sets the prefix and the group name.
 */
using System.Text;

namespace Ralsavel.Core.SourceCode
{
    public sealed partial class CodeVarAllRegex : CodeVarRegex
    {
        // protected methods
        protected override void ConstructTemplateBuilder(StringBuilder builder)
        {
            this.AddAnyTemplateToBuilder(builder);
        }
        // public methods
        public static CodeVarAllRegex Create(string varPrefix = DefaultVarPrefix, string groupName = DefaultGroupName)
        {
            return new CodeVarAllRegex() { VarPrefix = varPrefix, GroupName = groupName };
        }
    }
}
