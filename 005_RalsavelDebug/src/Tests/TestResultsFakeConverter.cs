/*
 * Converter that satisfies ITestResultsConverter for any TResults, usable wherever TestBase needs
 * one.
 */
using System;

namespace Ralsavel.Debug.Tests
{
	public sealed class TestResultsFakeConverter<TResults> : ITestResultsConverter<TResults> where TResults : TestResultsBase
	{
		#region ITestResultsConverter implementation

		public TResults Convert(TestResultsBase results)
		{
			return default(TResults);
		}
		#endregion
	}
}
