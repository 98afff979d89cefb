using System;
using System.Threading;

namespace SelreNor.Raise.Measures
{
	/// <summary>
	/// Includes extension methods for <see cref="Time"/> value type and the standard types that help with using time measures.
	/// </summary>
	public static class TimeExtensions
	{
		// Methods.

		/// <summary>
		/// Gets the timeout value that this time value represents in milliseconds.
		/// </summary>
		/// <param name="time">The time value whose timeout needs to be gotten.</param>
		/// <returns>The timeout value that the <paramref name="time"/> represents in milliseconds.</returns>
		public static int GetTimeoutInMilliseconds(this Time time)
		{
			// Unknown time gives a timeout of 0, so the waits below return immediately.
			if (time != Time.Unknown)
			{
				double milliseconds = time.Get(TimeMeasures.Millisecond);
				// The value is clamped to int.MaxValue before casting, so very long times do not
				// overflow. For example 1.4 ms rounds to 1 and 0.4 ms rounds to 0.
				int timeoutInMilliseconds = (int)Math.Round(Math.Min(milliseconds, int.MaxValue));

				return timeoutInMilliseconds;
			}

			return 0;
		}

		/// <summary>
		/// Blocks the current thread until at least the time value elapses.
		/// </summary>
		/// <param name="time">The time value whose time will be elapsed.</param>
		public static void Wait(this Time time)
		{
			int timeoutInMilliseconds = time.GetTimeoutInMilliseconds();
			if (timeoutInMilliseconds > 0)
			{
				// Joining the current thread never completes early, so this works as a sleep for
				// the whole timeout.
				Thread.CurrentThread.Join(timeoutInMilliseconds);
			}
		}

		/// <summary>
		/// Blocks the current thread until at least the time value elapses or the wait handle is signaled.
		/// </summary>
		/// <param name="time">The time value whose time will be elapsed.</param>
		/// <param name="waitHandle">The event wait handle that allows the thread to stop waiting for the time value to elapse.</param>
		public static void Wait(this Time time, out EventWaitHandle waitHandle)
		{
			int timeoutInMilliseconds = time.GetTimeoutInMilliseconds();
			if (timeoutInMilliseconds > 0)
			{
				bool initialState = false;
				// The out parameter writes straight to the caller's variable, so the handle is given
				// out before the wait and another thread can set it to end the wait early.
				waitHandle = new ManualResetEvent(initialState);
				waitHandle.WaitOne(timeoutInMilliseconds);
			}
			else
			{
				// No handle is made for a zero timeout, so callers must check for null.
				waitHandle = null;
			}
		}
	}
}
