/*
 * Lists the two conversion kinds, explicit and implicit.
 */
namespace Ralsavel.Core.SourceCode.Generators
{
    public enum CodeConversionType
    {
        Explicit = 0,
        Implicit = 1,
    }
}
