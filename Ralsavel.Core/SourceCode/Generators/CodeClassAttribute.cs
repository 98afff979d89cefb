/*
 * Lists the class kinds, with Normal as the zero value.
 */
namespace Ralsavel.Core.SourceCode.Generators
{
    public enum CodeClassAttribute
    {
        Normal = 0,
        Static = 1,
        Abstract = 2,
        Sealed = 3,
        Struct = 4,
    }
}
