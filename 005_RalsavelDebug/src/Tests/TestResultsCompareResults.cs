/*
 * Outcome of comparing current results with a pattern: a read-only list of failing test names, a
 * success flag and log output. Only this assembly can create one, since the constructor is
 * internal.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Ralsavel.Debug.Log;

namespace Ralsavel.Debug.Tests
{
	public sealed class TestResultsCompareResults
	{
		private readonly ReadOnlyCollection<string> errorTestNames;

		public ReadOnlyCollection<string> ErrorTestNames
		{
			get
			{
				return null;
			}
		}
		public bool IsSuccessful
		{
			get
			{
				return false;
			}
		}


		internal TestResultsCompareResults(IEnumerable<string> errorTestNames)
		{
		}


		public void WriteToLog(ILogWriter logWriter)
		{
		}
	}
}
