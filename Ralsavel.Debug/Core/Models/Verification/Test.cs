/*
 * Test harness built on TestBase: it verifies TestResults objects, converts them to
 * TextTestResults with their rendered text, and buffers any messages in its own LogWriter.
 */
using Ralsavel.Debug.Log;
using Ralsavel.Debug.Tests;

namespace Ralsavel.Debug.Core.Models.Verification
{
    public sealed class Test : TestBase<TextTestResults>
    {
        public Test(string patternFilename)
            : base(patternFilename, new LogWriter(), new Core.Models.Verification.TestResultsToTextConverter())
        {
        }

        public TextTestResults Perform(TestAction<Core.Models.Verification.TestResults> testAction)
        {
            return base.Perform(testAction);
        }


        public TextTestResults[] PerformMany(params TestAction<TestResults>[] testActions)
        {
            return base.PerformMany(testActions);
        }


        /// <summary>
        /// The cast holds because the constructor always passes a LogWriter; buffered lines are
        /// appended to the file and then cleared.
        /// </summary>
        public void SaveLog(string filename)
        {
            ((LogWriter)LogWriter).SaveNewInfo(filename, true);
        }
    }
}
