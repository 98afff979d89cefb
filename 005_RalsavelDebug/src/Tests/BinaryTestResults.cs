/*
 * Serializable byte-array form of a TestResultsBase that compares itself against other
 * ITestEquatableResults values.
 */
using System;
using System.Diagnostics.Contracts;

namespace Ralsavel.Debug.Tests
{
	[Serializable]
	public sealed class BinaryTestResults : ITestEquatableResults, IEquatable<ITestEquatableResults>
	{
		private readonly byte[] bytes;

		public BinaryTestResults(TestResultsBase testResults)
		{
		}

		public bool Equals(ITestEquatableResults other)
		{
			return false;
		}
	}
}
