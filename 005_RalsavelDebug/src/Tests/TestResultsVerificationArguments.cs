/*
 * Accumulates ITestResultsErrorItem entries during verification. The errors list is stated to stay
 * non-null and AddError takes a non-null item. The static AssertProperty ties a condition and a
 * property name to an arguments object, which must be non-null.
 */
using System;
using System.Collections.Generic;
using Ralsavel.Debug.Log;
using System.Diagnostics.Contracts;

namespace Ralsavel.Debug.Tests
{
	public sealed class TestResultsVerificationArguments
	{
		[ContractInvariantMethod]
		void ObjectInvariant()
		{
			Contract.Invariant(this.errors != null, null, "this.errors != null");
		}


		private readonly IList<ITestResultsErrorItem> errors;


		public TestResultsVerificationArguments()
		{
		}


		public void AddError(ITestResultsErrorItem errorItem)
		{
			Contract.Requires<ArgumentNullException>(errorItem != null, null, "errorItem != null");
		}


		public static void AssertProperty(bool condition, string propertyName, TestResultsVerificationArguments arguments)
		{
			Contract.Requires(arguments != null, null, "arguments != null");
		}
	}
}
