/*
 * Declares a contract with one parameterless Reset method that returns nothing.
 */
namespace Ralsavel
{
    public interface IResettable
    {
        void Reset();
    }
}
