/*
 * Flags for conflict strategy context events; only StrategySelected is defined.
 */
using System;

namespace Ralsavel.Shell.Strategics
{
    [Flags]
    public enum ConflictStrategyContextHandlerEvents
    {
        None = 0,

        StrategySelected = 1
    }
}
