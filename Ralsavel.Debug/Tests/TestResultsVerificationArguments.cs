/*
 * Accumulates verification errors while a results object checks its properties, then hands them
 * out as TestResultsVerificationResults. AssertProperty records a property error only when its
 * condition is false.
 */
using System;
using System.Collections.Generic;

namespace Ralsavel.Debug.Tests
{
    public sealed class TestResultsVerificationArguments
    {
        private readonly ICollection<ITestResultsErrorItem> errors =
            new List<ITestResultsErrorItem>();




        public TestResultsVerificationArguments()
        { }




        public void AddError(ITestResultsErrorItem errorItem)
        {
            if (errorItem == null)
            {
                throw new ArgumentNullException("errorItem");
            }


            errors.Add(errorItem);
        }


        public TestResultsVerificationResults GetResults()
        {
            // The cast holds because the field is a List; the results wrap this same list, so
            // errors added later also show up in them.
            return new TestResultsVerificationResults((IList<ITestResultsErrorItem>)errors);
        }


        public static void AssertProperty(
            bool condition,
            string propertyName,
            TestResultsVerificationArguments arguments)
        {
            if (!condition)
            {
                // arguments is checked only on failure, so a passing check with null arguments
                // does nothing.
                if (arguments == null)
                {
                    throw new ArgumentNullException("arguments");
                }


                var error = new TestResultsPropertyErrorItem(propertyName);
                arguments.AddError(error);
            }
        }
    }
}
