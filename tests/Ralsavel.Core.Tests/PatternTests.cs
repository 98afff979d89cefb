/*
 * Tests the save-and-compare cycle of the pattern test harness. One ValueTest records two results,
 * approves them and saves them to a file. A second ValueTest on the same file changes one value,
 * and only that test is expected to be reported. ValueTest wraps each name and value in a
 * ValueResults through Perform.
 */
using System;
using System.IO;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Ralsavel.Debug.Log;
using Ralsavel.Debug.Tests;

namespace Ralsavel.Core.Tests
{
    [Serializable]
    public sealed class ValueResults : TestResultsBase
    {
        public int Value { get; set; }
    }

    public sealed class ValueTest : TestBase<ValueResults>
    {
        public ValueTest(string patternFilename)
            : base(patternFilename, new LogWriter(), new TestResultsFakeConverter<ValueResults>())
        {
        }

        public ValueResults Run(string name, int value)
        {
            return Perform(() => new ValueResults { TestName = name, Value = value });
        }
    }

    [TestClass]
    public class PatternTests
    {
        [TestMethod]
        public void PatternTest_FirstRunSavesPatternChangedValueIsReported()
        {
            string file = Path.GetTempFileName();
            // GetTempFileName creates the file, so it is deleted here. The first ValueTest then
            // starts with no saved pattern, and its comparison is still expected to succeed.
            File.Delete(file);
            try
            {
                var first = new ValueTest(file);
                first.Run("A", 1);
                first.Run("B", 2);
                Assert.IsTrue(first.CompareWithPattern(ValueTest.CompareWithPatternMode.DontWriteErrorsToLog).IsSuccessful);
                // The results are approved before SavePattern, so the saved pattern holds A=1 and
                // B=2 for the second run to be compared against.
                first.ApproveCurrentResults();
                first.SavePattern();

                var second = new ValueTest(file);
                second.Run("A", 1);
                second.Run("B", 3);
                // A stays 1 while B goes from 2 to 3, so ErrorTestNames is expected to list only
                // B.
                var compare = second.CompareWithPattern(ValueTest.CompareWithPatternMode.WriteErrorsToLog);
                Assert.IsFalse(compare.IsSuccessful);
                CollectionAssert.AreEqual(new[] { "B" }, compare.ErrorTestNames);

                // Results that fail their own verification (no name) are not kept.
                Assert.IsNull(second.Run(" ", 5));
                Assert.IsFalse(second.ContainsResults(" "));
            }
            finally
            {
                // This runs in finally, so the temporary pattern file is removed even when an
                // assertion fails.
                File.Delete(file);
            }
        }
    }
}
