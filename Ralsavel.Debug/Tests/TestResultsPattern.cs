/*
 * Stores approved results as a map from test name to binary snapshot, and saves or loads the whole
 * map with BinaryFormatter. Loading goes through a binder that throws for any type outside this
 * assembly or a short list of mscorlib collection types. Both Save overloads write nothing when
 * the map is empty. IncludePattern merges another pattern's entries, either keeping or replacing
 * entries that have the same name.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace Ralsavel.Debug.Tests
{
    [Serializable]
    public sealed class TestResultsPattern
    {
        private sealed class patternSerializationBinder : SerializationBinder
        {
            /// <summary>
            /// These are matched as ordinal prefixes of the type name, so generic names with their
            /// type arguments appended still match.
            /// </summary>
            private static readonly string[] allowedLibraryTypePrefixes =
            {
                "System.Collections.Generic.Dictionary`2",
                "System.Collections.Generic.KeyValuePair`2",
                "System.Collections.Generic.GenericEqualityComparer`1",
                "System.Collections.Generic.ObjectEqualityComparer`1"
            };


            public override Type BindToType(string assemblyName, string typeName)
            {
                // Only the simple assembly name is compared, so version, culture and key token do
                // not matter.
                var assemblySimpleName = new AssemblyName(assemblyName).Name;
                var ownAssemblyName = typeof(TestResultsPattern).Assembly.GetName().Name;

                bool allowed = assemblySimpleName == ownAssemblyName ||
                    (assemblySimpleName == "mscorlib" &&
                     allowedLibraryTypePrefixes.Any(prefix => typeName.StartsWith(prefix, StringComparison.Ordinal)));

                if (!allowed)
                {
                    throw new SerializationException(
                        String.Format(
                            "Тип {0} из сборки {1} недопустим в файле шаблона.",
                            typeName, assemblyName));
                }

                // Returning null leaves type resolution to the formatter's default lookup; the
                // binder only filters.
                return null;
            }
        }




        /// <summary>
        /// Entries are BinaryTestResults snapshots when the pattern is built by
        /// TestResultsCollection.AsPattern.
        /// </summary>
        private readonly IDictionary<string, ITestEquatableResults> 
            patternDictionary;




        private void save(Stream stream)
        {
            var formatter = new BinaryFormatter();
            formatter.Serialize(stream, this);
        }




        public ITestEquatableResults this[string testName]
        {
            get
            {
                // An unknown name throws when the map is a Dictionary; TestResultsCollection
                // checks ContainsTestResults first.
                return patternDictionary[testName];
            }
        }




        internal TestResultsPattern(
            IDictionary<string, ITestEquatableResults> patternDictionary)
        {
            // The map is stored as given, not copied, so IncludePattern changes it in place.
            this.patternDictionary = patternDictionary;
        }




        public bool ContainsTestResults(string testName)
        {
            return patternDictionary.ContainsKey(testName);
        }


        public void IncludePattern(
            TestResultsPattern includingPattern,
            TestResultsPatternIncludeMode includeMode)
        {
            if (includingPattern == null)
            {
                throw new ArgumentNullException("includingPattern");
            }


            foreach (var includingItem in includingPattern.patternDictionary)
            {
                // Example: in IgnoreSameItems mode an existing name keeps its entry and only new
                // names are added; in OverwriteSameItems mode every incoming entry is written.
                bool add = !ContainsTestResults(includingItem.Key) ||
                    includeMode == TestResultsPatternIncludeMode.OverwriteSameItems;

                if (add)
                {
                    patternDictionary[includingItem.Key] = includingItem.Value;
                }
            }
        }


        public void Save(Stream stream)
        {
            if (stream == null)
            {
                throw new ArgumentNullException("stream");
            }
            
            if (patternDictionary.Count > 0)
            {
                save(stream);
            }
        }


        public void Save(string filename)
        {
            // An empty pattern leaves any existing file untouched.
            if (patternDictionary.Count > 0)
            {
                // StreamWriter creates or overwrites the file, and only its BaseStream is used, so
                // the serializer writes raw bytes.
                using (var stream = new StreamWriter(filename))
                {
                    save(stream.BaseStream);
                }
            }
        }


        public static TestResultsPattern Load(Stream stream)
        {
            if (stream == null)
            {
                throw new ArgumentNullException("stream");
            }


            var formatter = new BinaryFormatter();
            // The binder must be set before Deserialize so that every type named in the stream is
            // checked.
            formatter.Binder = new patternSerializationBinder();
            var loaded = (TestResultsPattern)formatter.Deserialize(stream);

            return loaded;
        }


        public static TestResultsPattern Load(string filename)
        {
            if (filename == null)
            {
                throw new ArgumentNullException("filename");
            }

            using (var stream = new StreamReader(filename))
            {
                return Load(stream.BaseStream);
            }
        }
    }
}
