using System;
using Ralsavel.Debug.Log;
using Ralsavel.Debug.Tests;

namespace DebugExample
{
    /// <summary>
    /// Results of one run of the pattern test: the square of the given value.
    /// </summary>
    [Serializable]
    public sealed class SquareResults : TestResultsBase
    {
        public long Square { get; set; }
    }

    /// <summary>
    /// A pattern test: the first run saves its results as the pattern, later runs are compared with it.
    /// </summary>
    public sealed class SquareTest : TestBase<SquareResults>
    {
        public SquareTest(string patternFilename)
            : base(patternFilename, new LogWriter { UseTimeStamp = false }, new TestResultsFakeConverter<SquareResults>())
        {
        }

        public void Run(long value)
        {
            Perform(() => new SquareResults { TestName = "Square", Square = value * value });
        }

        public void SaveLog(string filename)
        {
            ((LogWriter)LogWriter).SaveNewInfo(filename, false);
        }
    }

    /// <summary>
    /// Usage: DebugExample value [pattern file]
    /// The first run (no pattern file yet) saves the pattern; a run with another value reports the test that differs.
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            long value = args.Length > 0 ? long.Parse(args[0]) : 3;
            string patternFilename = args.Length > 1 ? args[1] : "square.pattern";

            bool patternExists = System.IO.File.Exists(patternFilename);
            var test = new SquareTest(patternFilename);
            test.Run(value);
            var compare = test.CompareWithPattern(SquareTest.CompareWithPatternMode.WriteErrorsToLog);
            if (compare.IsSuccessful)
            {
                test.ApproveCurrentResults();
                test.SavePattern();
                Console.WriteLine(patternExists
                    ? "Test \"Square\" (value {1}) matches the pattern in {0}."
                    : "No pattern yet: results of test \"Square\" (value {1}) saved as the pattern in {0}.", patternFilename, value);
                return 0;
            }

            foreach (var name in compare.ErrorTestNames)
            {
                Console.WriteLine("Test \"{0}\" differs from the pattern in {1}.", name, patternFilename);
            }
            test.SaveLog(patternFilename + ".log");
            Console.WriteLine("Log written to {0}.log", patternFilename);
            return 1;
        }
    }
}
