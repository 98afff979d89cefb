/*
 * Converted test result that carries the rendered text along with the verification results it came
 * from; verification requires a non-blank TestName, a non-null Text and non-null Results.
 */
using System;

using Ralsavel.Core.Models.Verification;
using Ralsavel.Debug.Tests;

namespace Ralsavel.Debug.Core.Models.Verification
{
    [Serializable]
    public sealed class TextTestResults : TestResultsBase
    {
        public string Text { get; set; }
        public VerificationResults Results { get; set; }




        public TextTestResults()
            : base()
        { }




        protected override void verify(
            TestResultsVerificationArguments arguments)
        {
            base.verify(arguments);
            TestResultsVerificationArguments.AssertProperty(Text != null, "Text", arguments);
            TestResultsVerificationArguments.AssertProperty(Results != null, "Results", arguments);
        }
    }
}
