/*
 * Serializable root of every results type. It is identified by TestName and offers a protected
 * verify hook plus public operations to verify, make an equatable form and convert.
 */
using System;
using Ralsavel.Debug.Log;
using System.Diagnostics.Contracts;

namespace Ralsavel.Debug.Tests
{
	[Serializable]
	public abstract class TestResultsBase
	{
		public string TestName { get; set; }


		protected virtual void verify(TestResultsVerificationArguments arguments)
		{
			Contract.Requires(arguments != null, null, "arguments != null");
		}


		public TestResultsVerificationResults Verify()
		{
			return null;
		}

		public ITestEquatableResults ToEquatable()
		{
			return null;
		}

		public TestResultsVerificationResults Convert<TOutput>(ITestResultsConverter<TOutput> converter, out TOutput convertedResults) where TOutput : TestResultsBase
		{
			// An out parameter must be set on every return path; for a TestResultsBase subtype,
			// default(TOutput) is null.
			convertedResults = default(TOutput);
			return null;
		}
	}
}
