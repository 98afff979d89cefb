/*
 * Declares a predicate that decides whether a model object's data passes.
 */
namespace Ralsavel.Core.Models
{
    public delegate bool ModelObjectFilter(ModelObjectData objectData);
}
