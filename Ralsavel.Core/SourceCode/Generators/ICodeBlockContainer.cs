/*
 * Declares an object that exposes a single CodeBlock.
 */
namespace Ralsavel.Core.SourceCode.Generators
{
    public interface ICodeBlockContainer
    {
        CodeBlock CodeBlock { get; }
    }
}
