/*
 * Generic base for test harnesses. It holds a collection of current TResults, a pattern file name,
 * a TestResultsPattern, a log writer and a converter. It exposes running test actions, comparing
 * with the pattern, approving current results, saving the pattern and looking results up by test
 * name. Test actions may return any TestResultsBase subtype, while the converter accepts any
 * TestResultsBase and yields TResults, the type the Perform methods return.
 */
using System;
using System.ComponentModel.Design;
using Ralsavel.Debug.Log;
using System.Diagnostics.Contracts;

namespace Ralsavel.Debug.Tests
{
	public abstract class TestBase<TResults> where TResults : TestResultsBase
	{
		/// <summary>
		/// States that the three constructor-supplied references stay non-null for the object's
		/// lifetime; pattern and currentResults are not covered.
		/// </summary>
		[ContractInvariantMethod]
		void ObjectInvariant()
		{
			Contract.Invariant(this.patternFilename != null, null, "this.patternFilename != null");
			Contract.Invariant(this.logWriter != null, null, "this.logWriter != null");
			Contract.Invariant(this.resultsConverter != null, null, "this.resultsConverter != null");
		}

		private readonly TestResultsCollection<TResults> currentResults;
		private readonly string patternFilename;
		private readonly TestResultsPattern pattern;
		private readonly ILogWriter logWriter;
		private readonly ITestResultsConverter<TResults> resultsConverter;

		/// <summary>
		/// Values are fixed at 0 and 1 so a stored or cast integer keeps its meaning if members are
		/// reordered.
		/// </summary>
		public enum CompareWithPatternMode
		{
			DontWriteErrorsToLog = 0,
			WriteErrorsToLog = 1,
		}



		protected TResults Perform<TActionResults>(TestAction<TActionResults> testAction) where TActionResults : TestResultsBase
		{
			Contract.Requires<ArgumentNullException>(testAction != null, null, "testAction != null");
			return default(TResults);
		}

		protected TResults[] PerformMany<TActionResults>(params TestAction<TActionResults>[] testActions) where TActionResults : TestResultsBase
		{
			return null;
		}


		protected TestBase(string patternFilename, ILogWriter logWriter,
			ITestResultsConverter<TResults> resultsConverter)
		{
			Contract.Requires<ArgumentNullException>(patternFilename != null, null, "patternFilename != null");
			Contract.Requires<ArgumentNullException>(logWriter != null, null, "logWriter != null");
			Contract.Requires<ArgumentNullException>(resultsConverter != null, null, "resultsConverter != null");
		}


		public TestResultsCompareResults CompareWithPattern(CompareWithPatternMode mode)
		{
			return null;
		}

		public void ApproveCurrentResults()
		{

		}

		public void SavePattern()
		{

		}

		public bool ContainsResults(string testName)
		{
			return false;
		}

		public TResults GetResults(string testName)
		{
			return default(TResults);
		}
	}
}
