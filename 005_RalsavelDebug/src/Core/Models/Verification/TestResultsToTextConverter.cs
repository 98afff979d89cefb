/*
 * Converts any TestResultsBase to TextTestResults. Private static helpers write
 * VerificationResults into a StringBuilder under a test name, or into a TextWriter with an indent
 * string. A third helper writes the items of a VerificationResultItemCollection.
 */
using System;
using Ralsavel.Core;
using Ralsavel.Core.Models.Verification;
using Ralsavel.Debug.Tests;
using System.IO;
using System.Text;
using System.Diagnostics.Contracts;

namespace Ralsavel.Debug.Core.Models.Verification
{
	public sealed class TestResultsToTextConverter : ITestResultsConverter<TextTestResults>
	{
		private static void writeResults(string testName, VerificationResults results, StringBuilder builder)
		{
			// testName must hold at least one non-whitespace character: "" and "  " both fail,
			// while "A" passes.
			Contract.Requires(!string.IsNullOrWhiteSpace(testName), null, "!string.IsNullOrWhiteSpace(testName)");
			Contract.Requires(results != null, null, "results != null");
			Contract.Requires(builder != null, null, "builder != null");
		}

		private static void writeResults(VerificationResults results, TextWriter writer, string indentString)
		{
			Contract.Requires(results != null, null, "results != null");
			Contract.Requires(writer != null, null, "writer != null");
			// An empty indentString is allowed here; only null is excluded, unlike the stricter
			// testName rule of the StringBuilder overload.
			Contract.Requires(indentString != null, null, "indentString != null");
		}

		private static string getIncrementedIndentString(string indentString)
		{
			Contract.Requires(indentString != null, null, "indentString != null");
			return null;
		}

		private static void writeResultsFromCollection(VerificationResultItemCollection resultItems, TextWriter writer, string indentString)
		{
			Contract.Requires(resultItems != null, null, "resultItems != null");
			Contract.Requires(writer != null, null, "writer != null");
			Contract.Requires(indentString != null, null, "indentString != null");
		}

		#region ITestResultsConverter implementation

		/// <summary>
		/// Implements ITestResultsConverter, so the parameter is typed as the base class and any
		/// results subtype can be passed in.
		/// </summary>
		public TextTestResults Convert(TestResultsBase results)
		{
			return null;
		}

		#endregion
	}
}
