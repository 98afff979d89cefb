/*
 * Declares a context contract: read Current, Set an item, Reset it, Check it.
 */
namespace Ralsavel.ObjectModel
{
    public interface IContext<T>
    {
        T Current { get; }

        void Set(T item);

        T Reset();

        void Check();
    }
}
