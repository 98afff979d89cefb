/*
 * Console contract that joins the I/O methods with options, disposal, reset and cloning.
 */
using System;

namespace Ralsavel.Shell.Console
{
    public interface IConsole : IConsoleMethods, IDisposable, IResettable, ICloneable
    {
        ConsoleOptions Options { get; }
    }
}
