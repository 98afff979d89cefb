/*
 * Renders a TestResults object's verification results as indented plain text and packs the text,
 * the name and the results into a TextTestResults. Convert rejects null and every other input
 * type. writeResults prints an error header and a warning header, each followed by its items.
 * writeResultsFromCollection recurses into items that have inner results, passing a longer indent
 * so each nested level steps right by two spaces.
 */
using System;
using System.Text;
using System.IO;

using Ralsavel.Core.Models.Verification;
using Ralsavel.Debug.Tests;

namespace Ralsavel.Debug.Core.Models.Verification
{
    public sealed class TestResultsToTextConverter
        : ITestResultsConverter<TextTestResults>
    {
        private static void writeResults(
            string testName,
            VerificationResults results,
            StringBuilder builder)
        {
            // Disposing the StringWriter leaves the StringBuilder intact, so Convert reads the
            // text from the builder afterwards.
            using (var writer = new StringWriter(builder))
            {
                writeResults(results, writer, String.Empty);
            }
        }


        private static void writeResults(
            VerificationResults results,
            TextWriter writer,
            string indentString)
        {
            // Doubled braces are format escapes: with no indent and 2 errors this prints "} Errors
            // [2] {".
            writer.WriteLine("{0}}} Errors [{1}] {{", indentString, results.Errors.Count);
            writeResultsFromCollection(results.Errors, writer, indentString);

            writer.WriteLine("{0}}} Warnings [{1}] {{", indentString, results.Warnings.Count);
            writeResultsFromCollection(results.Warnings, writer, indentString);
        }


        private static string getIncrementedIndentString(string indentString)
        {
            return indentString + "  ";
        }


        private static void writeResultsFromCollection(
            VerificationResultItemCollection resultItems,
            TextWriter writer,
            string indentString)
        {
            foreach (var item in resultItems)
            {
                writer.WriteLine(
                    "{0}<{1}>{2}",
                    indentString, item.Info.GetType().Name, item.Info.ToString());


                if (item.HasInnerResults)
                {
                    // Example: an item nested one level under a top-level item gets the indent "
                    // ", and one nested two levels gets "    ".
                    var incrementedIndentString = getIncrementedIndentString(indentString);
                    writeResults(item.InnerResults, writer, incrementedIndentString);
                }
            }
        }




        public TextTestResults Convert(TestResultsBase results)
        {
            if (results == null)
            {
                throw new ArgumentNullException("results");
            }

            // Only TestResults is accepted; any other TestResultsBase falls through to the
            // ArgumentException below, which names both types and this converter.
            var testResults = results as TestResults;
            if (testResults != null)
            {
                var builder = new StringBuilder();
                writeResults(testResults.TestName, testResults.Results, builder);

                var text = builder.ToString();

                var textTestResults =
                    new TextTestResults()
                    {
                        TestName = testResults.TestName,
                        Results = testResults.Results,
                        Text = text
                    };


                return textTestResults;
            }


            throw new ArgumentException(
                String.Format(
                    "Тип {0} невозможно преобразовать в тип {1} с помощью конвертера {2}.",
                    results.GetType().FullName, typeof(TextTestResults).FullName, typeof(TestResultsToTextConverter).FullName),
                "results");
        }
    }
}
