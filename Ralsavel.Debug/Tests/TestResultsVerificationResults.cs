/*
 * Read-only view of the errors found by verification, where success means no errors, with a log
 * dump of a summary line followed by each error's message.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using Ralsavel.Debug.Log;

namespace Ralsavel.Debug.Tests
{
    public sealed class TestResultsVerificationResults
    {
        private readonly ReadOnlyCollection<ITestResultsErrorItem> errors;




        public ReadOnlyCollection<ITestResultsErrorItem> Errors
        {
            get { return errors; }
        }

        public bool IsSuccessful
        {
            get
            {
                return errors.Count == 0;
            }
        }




        internal TestResultsVerificationResults(IList<ITestResultsErrorItem> errors)
        {
            // Wraps the given list without copying it, so the view reflects any later change to
            // that list.
            this.errors = new ReadOnlyCollection<ITestResultsErrorItem>(errors);
        }




        public void WriteToLog(ILogWriter logWriter)
        {
            if (logWriter == null)
            {
                throw new ArgumentNullException("logWriter");
            }

            // Example first line: "TestResultsVerificationResults: IsSuccessful=False,
            // Errors.Count=1".
            logWriter.WriteLine(
                "{0}: IsSuccessful={1}, Errors.Count={2}",
                GetType().Name, IsSuccessful, Errors.Count);


            foreach (var e in Errors)
            {
                var message = e.GetMessage();
                logWriter.WriteLine(message);
            }
        }
    }
}
