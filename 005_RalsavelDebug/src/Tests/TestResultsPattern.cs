/*
 * Serializable store of results, keyed by test name and held in equatable form. It can absorb
 * another pattern under an include mode and be saved to or loaded from a stream or a file. The
 * dictionary comes through an internal constructor, so outside this assembly the public members
 * that return a pattern are the Load overloads and TestResultsCollection.AsPattern.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.IO;

namespace Ralsavel.Debug.Tests
{
	#region TestResultsPattern class

	[Serializable]
	public sealed class TestResultsPattern
	{
		[ContractInvariantMethod]
		void ObjectInvariant()
		{
			Contract.Invariant(this.patternDictionary != null, null, "this.patternDictionary != null");
		}


		private readonly IDictionary<string, ITestEquatableResults> patternDictionary;


		internal TestResultsPattern(IDictionary<string, ITestEquatableResults> patternDictionary)
		{
			Contract.Requires(patternDictionary != null, null, "patternDictionary != null");
		}


		public bool ContainsTestResults(string testName)
		{
			Contract.Requires(testName != null, null, "testName != null");
			return false;
		}

		public void IncludePattern(TestResultsPattern includingPattern, TestResultsPatternIncludeMode includeMode)
		{
			Contract.Requires<ArgumentNullException>(includingPattern != null, null, "includingPattern != null");
		}

		/// <summary>
		/// Private counterpart of Save(Stream), stating a plain precondition, while the public
		/// overloads name ArgumentNullException.
		/// </summary>
		private void save(Stream stream)
		{
			Contract.Requires(stream != null, null, "stream != null");
		}

		public void Save(Stream stream)
		{
			Contract.Requires<ArgumentNullException>(stream != null, null, "stream != null");
		}

		public void Save(string filename)
		{
		}

		public static TestResultsPattern Load(Stream stream)
		{
			Contract.Requires<ArgumentNullException>(stream != null, null, "stream != null");
			return null;
		}

		public static TestResultsPattern Load(string filename)
		{
			Contract.Requires<ArgumentNullException>(filename != null, null, "filename != null");
			return null;
		}
	}
	#endregion
}
