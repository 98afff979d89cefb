/*
 * Flags for confidence strategy context events; only StrategySelected is defined.
 */
using System;

namespace Ralsavel.Shell.Strategics
{
    [Flags]
    public enum ConfidenceStrategyContextHandlerEvents
    {
        None = 0,

        StrategySelected = 1
    }
}
