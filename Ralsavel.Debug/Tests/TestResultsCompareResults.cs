/*
 * Outcome of comparing current results with a pattern: a fixed list of mismatching test names,
 * success when that list is empty, and a log dump of a summary line and each name.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using Ralsavel.Debug.Log;

namespace Ralsavel.Debug.Tests
{
    public sealed class TestResultsCompareResults
    {
        private readonly ReadOnlyCollection<string> errorTestNames;




        public ReadOnlyCollection<string> ErrorTestNames
        {
            get { return errorTestNames; }
        }

        public bool IsSuccessful
        {
            get
            {
                return errorTestNames.Count == 0;
            }
        }




        internal TestResultsCompareResults(IEnumerable<string> errorTestNames)
        {
            if (errorTestNames == null)
            {
                throw new ArgumentNullException("errorTestNames");
            }

            // Copying into a list evaluates any deferred query and keeps later changes to the
            // source out of this object.
            this.errorTestNames = new List<string>(errorTestNames).AsReadOnly();
        }




        public void WriteToLog(ILogWriter logWriter)
        {
            if (logWriter == null)
            {
                throw new ArgumentNullException("logWriter");
            }


            // Example first line: "TestResultsCompareResults: IsSuccessful=False,
            // ErrorTestNames.Count=2", followed by one line per name.
            logWriter.WriteLine(
                "{0}: IsSuccessful={1}, ErrorTestNames.Count={2}",
                GetType().Name, IsSuccessful, ErrorTestNames.Count);


            foreach (var name in ErrorTestNames)
            {
                logWriter.WriteLine(
                    "Error was found in test \"{0}\".",
                    name);
            }
        }
    }
}
