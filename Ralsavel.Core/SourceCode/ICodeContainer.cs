/*
 * Declares read access to an object's source string.
 */
namespace Ralsavel.Core.SourceCode
{
    public interface ICodeContainer
    {
        string SourceString { get; }
    }
}
