/*
 * Declares the strategy contract; StrategyCollection keys its items by this Name.
 */
using System;

namespace Ralsavel.ObjectModel
{
    public interface IStrategy
    {
        String Name { get; }
    }
}
