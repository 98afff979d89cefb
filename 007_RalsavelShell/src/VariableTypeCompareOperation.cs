/*
 * Delegate that compares two values and returns true or false.
 */
namespace Ralsavel.Shell
{
    public delegate bool VariableTypeCompareOperation(object obj1, object obj2);
}
