/*
 * Declares a parameterless delegate type that returns nothing.
 */
namespace Ralsavel.ObjectModel
{
    public delegate void StrategyContextBlockAction();
}
