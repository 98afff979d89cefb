/*
 * Unary operation delegate that returns a result and reports the resulting type name.
 */
namespace Ralsavel.Shell
{
    public delegate object VariableTypeUnaryOperation(object obj, out string resultingType);
}
