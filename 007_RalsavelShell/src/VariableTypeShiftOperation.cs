/*
 * Shift delegate: takes a value and an int amount, returns the result and the resulting type name.
 */
namespace Ralsavel.Shell
{
    public delegate object VariableTypeShiftOperation(object obj1, int obj2, out string resultingType);
}
