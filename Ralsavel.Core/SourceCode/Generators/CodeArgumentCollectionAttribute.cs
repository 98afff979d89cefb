/*
 * Lists the attribute options for an argument collection, with Default as the zero value.
 */
namespace Ralsavel.Core.SourceCode.Generators
{
    public enum CodeArgumentCollectionAttribute
    {
        Default = 0,
        AllowDefaultAttributesOnly = 1,
    }
}
