/*
 * Binary operation delegate that returns a result and reports the resulting type name.
 */
namespace Ralsavel.Shell
{
    public delegate object VariableTypeBinaryOperation(object obj1, object obj2, out string resultingType);
}
