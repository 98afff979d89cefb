/*
 * Strategy that intersects two confidence factors into one.
 */
using Ralsavel.ObjectModel;

namespace Ralsavel.Shell.Strategics
{
    public interface IIntersectionStrategy : IStrategy
    {
        ConfidenceFactor Intersection(ConfidenceFactor cf1, ConfidenceFactor cf2);
    }
}
