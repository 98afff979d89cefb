/*
 * Single-value predicate delegate that returns true or false.
 */
namespace Ralsavel.Shell
{
    public delegate bool VariableTypePredicateOperation(object obj);
}
