/*
 * Base of all test result objects: holds the test name, collects property errors through the
 * virtual verify, and offers a binary-comparable snapshot and a verify-then-convert step. Derived
 * verify overrides call the base first and then add their own property checks.
 */
using System;

namespace Ralsavel.Debug.Tests
{
    [Serializable]
    public abstract class TestResultsBase
    {
        public string TestName { get; set; }


        protected virtual void verify(TestResultsVerificationArguments arguments)
        {
            TestResultsVerificationArguments.AssertProperty(
                !string.IsNullOrWhiteSpace(TestName),
                "TestName",
                arguments);
        }


        protected TestResultsBase() { }




        public TestResultsVerificationResults Verify()
        {
            var arguments = new TestResultsVerificationArguments();
            verify(arguments);

            return arguments.GetResults();
        }


        /// <summary>
        /// Преобразует данный результат теста в эквивалент, пригодный для
        /// сравнения с результатами в шаблоне.
        /// </summary>
        public ITestEquatableResults ToEquatable()
        {
            return new BinaryTestResults(this);
        }


        public TestResultsVerificationResults Convert<TOutput>(
            ITestResultsConverter<TOutput> converter,
            out TOutput convertedResults)
            where TOutput : TestResultsBase
        {
            if (converter == null)
            {
                throw new ArgumentNullException("converter");
            }


            var results = Verify();

            // The converter runs only on verified results; otherwise the out value is null for
            // reference types, and the caller inspects the returned results to tell the two cases
            // apart.
            convertedResults = results.IsSuccessful
                ? converter.Convert(this)
                : default(TOutput);


            return results;
        }
    }
}
