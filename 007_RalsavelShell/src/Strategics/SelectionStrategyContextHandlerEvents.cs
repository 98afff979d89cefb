/*
 * Flags for selection strategy context events; only StrategySelected is defined.
 */
using System;

namespace Ralsavel.Shell.Strategics
{
    [Flags]
    public enum SelectionStrategyContextHandlerEvents
    {
        None = 0,

        StrategySelected = 1
    }
}
