/*
 * Lists the access modifiers, with Default as the zero value meaning no explicit choice.
 */
namespace Ralsavel.Core.SourceCode.Generators
{
    public enum CodeAccessModifier
    {
        Default = 0,
        Private = 1,
        Protected = 2,
        Public = 3,
        Internal = 4,
        InternalProtected = 5,
    }
}
