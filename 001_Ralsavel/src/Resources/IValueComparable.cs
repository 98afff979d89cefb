/*
 * Declares a value-based equality check, kept separate from Object.Equals.
 */
namespace Ralsavel.Resources
{
    public interface IValueComparable
    {
        bool ValueEquals(IValueComparable obj);
    }
}
