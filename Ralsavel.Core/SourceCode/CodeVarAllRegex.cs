using System.Text;

namespace Ralsavel.Core.SourceCode {
  public sealed class CodeVarAllRegex : CodeVarRegex {
    public CodeVarAllRegex(string varPrefix = "$", string groupName = "var") : base(varPrefix, groupName) { }
    protected override void ConstructTemplateBuilder(StringBuilder builder) => AddAnyTemplateToBuilder(builder);
    /// <summary>
    /// Hides the base Create so callers get a CodeVarAllRegex; keep defaults matching the
    /// constructor.
    /// </summary>
    public static new CodeVarAllRegex Create(string varPrefix = "$", string groupName = "var") =>
      new CodeVarAllRegex(varPrefix, groupName);
  }
}
