using System;
using System.Diagnostics.Contracts;
using System.Threading;

namespace Raise.Measures
{
    /// <summary>
    /// Defines recurring time operations.
    /// </summary>
    public static class TimeExtensions
    {
        /// <summary>
        /// Converts the <see cref="Time"/> value to milliseconds.
        /// </summary>
        /// <param name="time">A time value that will be converted.</param>
        /// <returns>The converted time value in milliseconds.</returns>
        public static int GetTimeoutInMilliseconds(this Time time)
        {
            // Unknown maps to a timeout of 0, which the Wait methods treat as no wait.
            if (time != Time.Unknown)
            {
                // The time is read in milliseconds whatever measure created it, so 1.5 minutes
                // gives 90000.
                double milliseconds = time.Get(TimeMeasures.Millisecond);
                // The value is clamped before the cast, so very long times saturate at
                // int.MaxValue instead of overflowing. Rounding sends 2.6 ms to 3.
                var result = (int)Math.Round(
                    Math.Min(milliseconds, int.MaxValue));

                return result;
            }

            return 0;
        }

        /// <summary>
        /// Halts the run for the specified time.
        /// </summary>
        /// <param name="time">The amount of time to wait before ending.</param>
        public static void Wait(this Time time)
        {
            // Zero or negative timeouts return at once without blocking.
            int milliseconds = time.GetTimeoutInMilliseconds();

            if (milliseconds > 0)
            {
                // Joining the current thread can never finish early, so this blocks for the whole
                // timeout.
                Thread.CurrentThread.Join(milliseconds);
            }
        }

        /// <summary>
        /// Freezes the current thread of execution for a specified amount of time.
        /// </summary>
        /// <param name="time">The amount of time to sleep.</param>
        /// <param name="waitHandle">
        /// WaitHandle used in <see cref="WaitHandle.WaitOne()"/> to freeze the
        /// thread.
        /// </param>
        public static void Wait(this Time time, out EventWaitHandle waitHandle)
        {
            // Zero or negative timeouts skip the wait, and the out handle is then null.
            int milliseconds = time.GetTimeoutInMilliseconds();

            if (milliseconds > 0)
            {
                // The event starts unsignaled, so WaitOne waits for the full timeout unless
                // something else sets it.
                const bool initialState = false;
                // The handle is handed out to the caller, who owns it from here on.
                waitHandle = new ManualResetEvent(initialState);
                waitHandle.WaitOne(milliseconds);
            }
            else
            {
                // Callers must check for null, because no handle is made when there is no wait.
                waitHandle = null;
            }
        }
    }
}
