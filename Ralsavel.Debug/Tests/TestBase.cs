/*
 * Runs test actions, keeps the accepted results keyed by test name, and compares them with a saved
 * pattern file of serialized results. Each result is verified and converted before it is kept, and
 * failures are logged instead. The constructor loads the pattern and falls back to an empty one
 * when the file cannot be read. ApproveCurrentResults extends the pattern from the current
 * results, and only SavePattern writes it back, so approving without saving leaves the file
 * unchanged.
 */
using System;
using System.IO;
using System.Linq;

using Ralsavel.Debug.Log;

namespace Ralsavel.Debug.Tests
{
    public abstract class TestBase<TResults>
        where TResults : TestResultsBase
    {
        public enum CompareWithPatternMode
        {
            DontWriteErrorsToLog,
            WriteErrorsToLog
        }




        private readonly TestResultsCollection<TResults> currentResults;
        private readonly string patternFilename;
        private readonly TestResultsPattern pattern;
        private readonly ILogWriter logWriter;
        private readonly ITestResultsConverter<TResults> resultsConverter;




        protected ILogWriter LogWriter { get { return logWriter; } }




        protected TResults Perform<TActionResults>(
            TestAction<TActionResults> testAction)
            where TActionResults : TestResultsBase
        {
            if (testAction == null)
            {
                throw new ArgumentNullException("testAction");
            }


            // The action must return a non-null object, because Convert is called on it directly.
            var output = testAction();

            TResults convertedResults;
            var verification = output.Convert(resultsConverter, out convertedResults);

            if (verification.IsSuccessful)
            {
                // Adding a second result with the same TestName throws, because the collection is
                // keyed by name.
                currentResults.Add(convertedResults);
            }
            else
            {
                // When verification fails, convertedResults is default, so the caller gets null
                // and nothing is stored.
                verification.WriteToLog(logWriter);
            }


            return convertedResults;
        }


        protected TResults[] PerformMany<TActionResults>(
            params TestAction<TActionResults>[] testActions)
            where TActionResults : TestResultsBase
        {
            if (testActions == null)
            {
                throw new ArgumentNullException("testActions");
            }


            // ToArray runs the actions in order; failed ones yield null and are dropped, so the
            // array can be shorter than the input and its indices need not line up with the
            // actions.
            var results =
                testActions.Select(action => Perform(action)).Where(results_ => results_ != null)
                .ToArray();


            return results;
        }




        protected TestBase(
            string patternFilename,
            ILogWriter logWriter,
            ITestResultsConverter<TResults> resultsConverter)
        {
            if (patternFilename == null)
            {
                throw new ArgumentNullException("patternFilename");
            }
            if (logWriter == null)
            {
                throw new ArgumentNullException("logWriter");
            }
            if (resultsConverter == null)
            {
                throw new ArgumentNullException("resultsConverter");
            }


            // Created before the pattern is loaded because the fallback pattern is built from this
            // still-empty collection.
            currentResults = new TestResultsCollection<TResults>();

            try
            {
                pattern = TestResultsPattern.Load(patternFilename);
            }
            catch (IOException)
            {
                // Only IOException falls back; other load failures, such as a type rejected during
                // deserialization, propagate.
                pattern = currentResults.AsPattern();
            }

            this.patternFilename = patternFilename;
            this.logWriter = logWriter;
            this.resultsConverter = resultsConverter;
        }




        public TestResultsCompareResults CompareWithPattern(CompareWithPatternMode mode)
        {
            // Only tests present in both sets are compared; names missing on either side are not
            // reported.
            var results = currentResults.CompareWithPattern(pattern);
            bool writeErrorsToLog = mode == CompareWithPatternMode.WriteErrorsToLog;

            if (!results.IsSuccessful)
            {
                if (writeErrorsToLog)
                {
                    results.WriteToLog(LogWriter);
                }
            }


            return results;
        }


        public void ApproveCurrentResults()
        {
            if (currentResults.Any())
            {
                var approvingPattern = currentResults.AsPattern();
                pattern.IncludePattern(approvingPattern, TestResultsPatternIncludeMode.OverwriteSameItems);
            }
        }


        public void SavePattern()
        {
            pattern.Save(patternFilename);
        }


        public bool ContainsResults(string testName)
        {
            return currentResults.Contains(testName);
        }


        public TResults GetResults(string testName)
        {
            return currentResults[testName];
        }
    }
}
