/*
 * Lists which scopes a comparison covers: both, the left one or the right one.
 */
namespace Ralsavel.Core.SourceCode
{
    public enum CodeScopeCompareType
    {
        BothScopes = 0,
        LeftScope = 1,
        RightScope = 2,
    }
}
