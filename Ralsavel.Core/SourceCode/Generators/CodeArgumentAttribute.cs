/*
 * Lists the argument passing attributes: default, out and ref.
 */
namespace Ralsavel.Core.SourceCode.Generators
{
    public enum CodeArgumentAttribute
    {
        Default = 0,
        Out = 1,
        Ref = 2,
    }
}
