/*
 * Specializes CodeVarRegex: the prefix and group name go straight to the base, and the template
 * comes from AddAnyTemplateToBuilder.
 */
using System.Text;

namespace Ralsavel.Core.SourceCode {
  public sealed class CodeVarAllRegex : CodeVarRegex {
    public CodeVarAllRegex(string varPrefix = "$", string groupName = "var") : base(varPrefix, groupName) { }
    /// <summary>
    /// Nothing else is appended here, so the template is whatever AddAnyTemplateToBuilder writes.
    /// </summary>
    protected override void ConstructTemplateBuilder(StringBuilder builder) => AddAnyTemplateToBuilder(builder);
    /// <summary>
    /// Creates a CodeVarAllRegex; the defaults match the constructor's.
    /// </summary>
    public static CodeVarAllRegex Create(string varPrefix = "$", string groupName = "var") =>
      new CodeVarAllRegex(varPrefix, groupName);
  }
}
