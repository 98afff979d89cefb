/*
 * Lists three removal scopes, with KnowledgeAndReferences as the zero value.
 */
namespace Ralsavel.Core.Models.Code
{
    public enum KnowledgeRemoveMethod
    {
        KnowledgeAndReferences = 0,
        KnowledgeOnly = 1,
        ReferencesOnly = 2,
    }
}
