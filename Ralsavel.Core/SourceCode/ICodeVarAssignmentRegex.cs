/*
 * Adds an operation string and a both-sides flag to a variable regex.
 */
namespace Ralsavel.Core.SourceCode
{
    public interface ICodeVarAssignmentRegex : ICodeVarRegex
    {
        string OperationString { get; }
        bool BothSides { get; }
    }
}
