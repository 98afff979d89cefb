/*
 * Lists the two ways a trigger collection can combine its triggers.
 */
namespace Ralsavel.Core.Models.Code
{
    public enum TriggerCollectionType
    {
        Conjunctor = 0,
        Disjunctor = 1,
    }
}
