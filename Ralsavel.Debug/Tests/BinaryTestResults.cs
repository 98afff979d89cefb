/*
 * Comparable snapshot of a test result, taken by binary-serializing it once in the constructor;
 * two snapshots are equal only when their byte sequences match exactly.
 */
using System;
using System.Linq;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace Ralsavel.Debug.Tests
{
    [Serializable]
    public sealed class BinaryTestResults : ITestEquatableResults
    {
        private readonly byte[] bytes;


        public BinaryTestResults(TestResultsBase testResults)
        {
            if (testResults == null)
            {
                throw new ArgumentNullException("testResults");
            }

            var formatter = new BinaryFormatter();

            using (var stream = new MemoryStream())
            {
                formatter.Serialize(stream, testResults);
                // ToArray copies the bytes, so later changes to the source object do not affect
                // the snapshot.
                bytes = stream.ToArray();
            }
        }


        public bool Equals(ITestEquatableResults other)
        {
            var converted = other as BinaryTestResults;

            // Null, or any other ITestEquatableResults implementation, compares as unequal.
            if (converted == null)
            {
                return false;
            }

            return bytes.SequenceEqual(converted.bytes);
        }
    }
}
