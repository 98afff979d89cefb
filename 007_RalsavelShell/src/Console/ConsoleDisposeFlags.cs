/*
 * Bit flags that choose which console streams are disposed; DisposeAll combines all three bits.
 */
using System;

namespace Ralsavel.Shell.Console
{
    [Flags]
    public enum ConsoleDisposeFlags
    {
        None = 0,

        DisposeReader = 1,
        
        DisposeWriter = 1 << 1,
        
        DisposeErrorWriter = 1 << 2,

        DisposeAll = DisposeReader | DisposeWriter | DisposeErrorWriter
    }
}
