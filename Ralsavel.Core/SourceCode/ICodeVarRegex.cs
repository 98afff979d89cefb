/*
 * Adds a variable prefix to a code regex.
 */
namespace Ralsavel.Core.SourceCode
{
    public interface ICodeVarRegex : ICodeRegex
    {
        string VarPrefix { get; }
    }
}
