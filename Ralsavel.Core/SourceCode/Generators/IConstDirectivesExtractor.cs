/*
 * Declares a single operation that extracts const directives.
 */
namespace Ralsavel.Core.SourceCode.Generators
{
    public interface IConstDirectivesExtractor
    {
        void ExtractConstDirectives();
    }
}
