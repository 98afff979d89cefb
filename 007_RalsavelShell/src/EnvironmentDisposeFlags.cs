/*
 * Bit flags that force console disposal or resource disposal when an environment is disposed.
 */
using System;

namespace Ralsavel.Shell
{
    [Flags]
    public enum EnvironmentDisposeFlags
    {
        None = 0,

        ForceConsoleDisposal = 1 << 0,

        ForceResourcesDisposal = 1 << 1
    }
}
