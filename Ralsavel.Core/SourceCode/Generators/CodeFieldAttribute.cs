/*
 * Lists the field modifier kinds, with Normal as the zero value.
 */
namespace Ralsavel.Core.SourceCode.Generators
{
    public enum CodeFieldAttribute
    {
        Normal = 0,
        Const = 1,
        ReadOnly = 2,
        Static = 3,
        StaticReadOnly = 4,
    }
}
