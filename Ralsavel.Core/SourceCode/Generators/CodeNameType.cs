/*
 * Lists the kinds of code name, with Default as the zero value.
 */
namespace Ralsavel.Core.SourceCode.Generators
{
    public enum CodeNameType
    {
        Default = 0,
        TemplateName = 1,
        Namespace = 2,
    }
}
