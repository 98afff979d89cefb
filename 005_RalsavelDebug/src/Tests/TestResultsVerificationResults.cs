/*
 * Read-only set of error items from one verification, with a success flag and log output.
 */
using System.Collections.ObjectModel;
using Ralsavel.Debug.Log;

namespace Ralsavel.Debug.Tests
{
	public sealed class TestResultsVerificationResults
	{
		private readonly ReadOnlyCollection<ITestResultsErrorItem> errors;


		public bool IsSuccessful
		{
			get
			{
				return false;
			}
		}


		public void WriteToLog(ILogWriter logWriter)
		{
		}
	}
}
