/*
 * Declares a settable linked object of any type.
 */
namespace Ralsavel.Core.SourceCode.Generators
{
    public interface IHasLinkedObject
    {
        object LinkedObject { get; set; }
    }
}
