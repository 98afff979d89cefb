/*
 * Serializable, enumerable set of results keyed by string, backed by a private KeyedCollection,
 * with membership checks by test name, conversion to a TestResultsPattern and comparison against
 * one.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.Contracts;

namespace Ralsavel.Debug.Tests
{
	[Serializable]
	public sealed class TestResultsCollection<TResults> : IEnumerable<TResults> where TResults : TestResultsBase
	{
		public TResults this[string key] { get { return default(TResults); } }

		/// <summary>
		/// Marked Serializable too, because the outer collection's field has this type and binary
		/// serialization walks field types.
		/// </summary>
		[Serializable]
		private class testResultsInnerCollection : KeyedCollection<string, TResults>
		{
			/// <summary>
			/// KeyedCollection calls this to derive each item's key; adding a second item with a
			/// key already present throws ArgumentException.
			/// </summary>
			protected override string GetKeyForItem(TResults item)
			{
				return null;
			}
		}
		private readonly testResultsInnerCollection resultsInnerCollection;


		public TestResultsCollection()
		{
		}


		public void Add(TResults results)
		{
		}

		public bool Contains(string testName)
		{
			return false;
		}

		public TestResultsPattern AsPattern()
		{
			return null;
		}

		public TestResultsCompareResults CompareWithPattern(TestResultsPattern pattern)
		{
			return null;
		}


		public IEnumerator<TResults> GetEnumerator()
		{
			return null;
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return null;
		}
	}
}
