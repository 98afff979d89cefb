/*
 * Lists the code block check modes, with CheckScopesAndRemoveComments as the zero value.
 */
namespace Ralsavel.Core.SourceCode
{
    public enum CodeBlockCheckMode
    {
        CheckScopesAndRemoveComments = 0,
        CheckScopes = 1,
        RemoveComments = 2,
    }
}
