/*
 * Adds a directive name and a trailing-semicolon flag to a code regex.
 */
namespace Ralsavel.Core.SourceCode
{
    public interface ICodeDirectiveRegex : ICodeRegex
    {
        string Name { get; }
        bool EndsWithSemicolon { get; }
    }
}
