/*
 * Concrete test harness over TestBase that produces TextTestResults, passing an empty pattern file
 * name, a new LogWriter and a TestResultsToTextConverter to the base constructor.
 */
using System.Diagnostics.Contracts;
using Ralsavel.Debug.Log;
using Ralsavel.Debug.Tests;
using Ralsavel.Core.Models.Verification;
using Ralsavel.Core;
using Ralsavel.Core.Models;

namespace Ralsavel.Debug.Core.Models.Verification
{
	public sealed class Test : TestBase<TextTestResults>
	{
		/// <summary>
		/// Private, so only members of Test can create an instance.
		/// </summary>
		private Test()
			: base(string.Empty, new LogWriter(), new TestResultsToTextConverter())
		{
		}

		public TextTestResults Perform(TestAction<TestResults> testAction)
		{
			Contract.Requires(testAction != null, null, "testAction != null");
			return null;
		}

		public TextTestResults[] PerformMany(params TestAction<TestResults>[] testActions)
		{
			return null;
		}

		public void SaveLog(string filename)
		{
		}
	}
}
