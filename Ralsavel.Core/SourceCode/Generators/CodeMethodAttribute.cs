/*
 * Lists the method modifier combinations as distinct values rather than flags, with Normal as the
 * zero value.
 */
namespace Ralsavel.Core.SourceCode.Generators
{
    public enum CodeMethodAttribute
    {
        Normal = 0,
        Abstract = 1,
        Override = 2,
        SealedOverride = 3,
        Virtual = 4,
        Static = 5,
        New = 6,
        NewVirtual = 7,
        NewStatic = 8,
        NewAbstract = 9,
    }
}
