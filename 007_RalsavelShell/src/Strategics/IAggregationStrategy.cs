/*
 * Strategy that aggregates two confidence factors into one.
 */
using Ralsavel.ObjectModel;

namespace Ralsavel.Shell.Strategics
{
    public interface IAggregationStrategy : IStrategy
    {
        ConfidenceFactor Aggregation(ConfidenceFactor cf1, ConfidenceFactor cf2);
    }
}
