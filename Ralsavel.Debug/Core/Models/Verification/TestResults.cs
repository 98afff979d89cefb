/*
 * Verification result type whose check requires a non-blank TestName from the base class and a
 * non-null Results object.
 */
using System;

using Ralsavel.Core.Models.Verification;
using Ralsavel.Debug.Tests;

namespace Ralsavel.Debug.Core.Models.Verification
{
    [Serializable]
    public sealed class TestResults : TestResultsBase
    {
        public VerificationResults Results { get; set; }




        public TestResults()
            : base()
        { }




        protected override void verify(
            TestResultsVerificationArguments arguments)
        {
            // The base check runs first, so a TestName error is listed before a Results error.
            base.verify(arguments);
            TestResultsVerificationArguments.AssertProperty(Results != null, "Results", arguments);
        }
    }
}
