/*
 * Holds test results keyed by TestName in a KeyedCollection and turns them into pattern form.
 * AsPattern maps each name to a binary snapshot. CompareWithPattern snapshots each result again
 * and lists the names whose bytes differ from the pattern's entry.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Ralsavel.Debug.Tests
{
    [Serializable]
    public sealed class TestResultsCollection<TResults> : IEnumerable<TResults>
        where TResults : TestResultsBase
    {
        [Serializable]
        private class testResultsInnerCollection : KeyedCollection<string, TResults>
        {
            protected override string GetKeyForItem(TResults item)
            {
                // The key is read when an item is added, so a duplicate name makes Add throw an
                // ArgumentException.
                return item.TestName;
            }
        }




        private readonly testResultsInnerCollection resultsInnerCollection =
            new testResultsInnerCollection();




        public TResults this[string key]
        {
            get
            {
                // Throws KeyNotFoundException for an unknown name; check with Contains first.
                return resultsInnerCollection[key];
            }
        }




        public TestResultsCollection()
        { }




        public void Add(TResults results)
        {
            if (results == null)
            {
                throw new ArgumentNullException("results");
            }

            resultsInnerCollection.Add(results);
        }


        public bool Contains(string testName)
        {
            return resultsInnerCollection.Contains(testName);
        }


        public TestResultsPattern AsPattern()
        {
            // ToDictionary cannot meet duplicate keys here because the keyed collection already
            // rejects them.
            var patternDictionary = resultsInnerCollection.ToDictionary(
                item => item.TestName,
                item => item.ToEquatable());

            return new TestResultsPattern(patternDictionary);
        }


        public TestResultsCompareResults CompareWithPattern(TestResultsPattern pattern)
        {
            if (pattern == null)
            {
                throw new ArgumentNullException("pattern");
            }


            // Names absent from the pattern are skipped rather than counted as errors, and pattern
            // entries with no current result are ignored.
            var errorTestNames = from results in resultsInnerCollection
                                 where pattern.ContainsTestResults(results.TestName)
                                 let patternResults = pattern[results.TestName]
                                 let current = results.ToEquatable()
                                 where !current.Equals(patternResults)
                                 select results.TestName;


            // The query is deferred, but the constructor copies it into a list, so the comparison
            // runs here, once.
            return new TestResultsCompareResults(errorTestNames);
        }




        public IEnumerator<TResults> GetEnumerator()
        {
            return resultsInnerCollection.GetEnumerator();
        }


        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
