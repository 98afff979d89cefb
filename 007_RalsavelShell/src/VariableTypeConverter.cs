/*
 * Delegate that converts one value and returns the converted object.
 */
namespace Ralsavel.Shell
{
    public delegate object VariableTypeConverter(object value);
}
