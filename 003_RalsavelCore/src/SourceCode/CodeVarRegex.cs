/*
 * Base for variable patterns. It adds VarPrefix, a DefaultVarPrefix constant of "$", and the
 * helper that writes the escaped prefix followed by the group marker.
 */
using System.Text;

namespace Ralsavel.Core.SourceCode
{
    public abstract partial class CodeVarRegex : CodeRegex, ICodeVarRegex
    {
        // constants
        public const string DefaultVarPrefix = "$";

        // protected methods
        protected void AddAnyTemplateToBuilder(StringBuilder builder)
        {
            AddStringToBuilder(builder, GetRegexString(this.VarPrefix));
            AddGroupToBuilder(builder, this.GroupName);
        }

        // public properties
        public string VarPrefix { get; set; }
    }
}
