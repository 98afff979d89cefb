/*
 * Lists the property kinds, with Normal as the zero value.
 */
namespace Ralsavel.Core.SourceCode.Generators
{
    public enum CodePropertyAttribute
    {
        Normal = 0,
        AutoProperty = 1,
    }
}
