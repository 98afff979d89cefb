/*
 * Lists the ways a collection's items are separated in generated code: normal, line feed or comma.
 */
namespace Ralsavel.Core.SourceCode.Generators
{
    public enum CodeObjectCollectionGenerationType
    {
        Normal = 0,
        LineFeed = 1,
        CommaDivision = 2,
    }
}
