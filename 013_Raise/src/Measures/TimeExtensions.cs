namespace Raise.Measures
{
    using System.Diagnostics.Contracts;
    using System.Threading;

    /// <summary>
    /// Defines extensions for <see cref="Time" /> values.
    /// </summary>
    public static class TimeExtensions
    {
        /// <summary>
        /// Converts this time measurement into its equivalent timeout value.
        /// </summary>
        /// <param name="time">The time to convert to timeout value.</param>
        /// <returns>The time in milliseconds; or <see cref="Timeout.Infinite" /> if the
        /// <paramref name="time" /> equals to <see cref="Time.Unknown" />, the amount is greater than the amount of
        /// <see cref="int.MaxValue" />, or the amount is less than or equal to zero.</returns>
        public static int GetTimeoutInMilliseconds(this Time time)
        {
            // The result must fit Thread and WaitHandle timeouts. An unknown time, a non-positive
            // amount, or an amount above int.MaxValue milliseconds (about 24.8 days) maps to
            // Timeout.Infinite, which is -1.
            return default(int);
        }

        /// <summary>
        /// Blocks the current thread for the specific amount of time.
        /// </summary>
        /// <param name="time">The amount of time to wait for.</param>
        public static void Wait(this Time time) { }

        /// <summary>
        /// Blocks the current thread for the specific amount of time.
        /// </summary>
        /// <param name="time">The amount of time to wait for.</param>
        /// <param name="waitHandle">When this method returns, contains an <see cref="EventWaitHandle" /> object that is
        /// set after the specified period of <paramref name="time" />.</param>
        public static void Wait(this Time time, out EventWaitHandle waitHandle) { waitHandle = null; }
    }
}
