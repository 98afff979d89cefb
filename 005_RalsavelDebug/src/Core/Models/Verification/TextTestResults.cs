/*
 * Serializable results type carrying both a Text string and the VerificationResults it goes with;
 * it is the output type of TestResultsToTextConverter.
 */
using System;
using Ralsavel.Core.Models.Verification;
using Ralsavel.Debug.Tests;
using Ralsavel.Core;

namespace Ralsavel.Debug.Core.Models.Verification
{
	[Serializable]
	public sealed class TextTestResults : TestResultsBase
	{
		public string Text { get; set; }
		public VerificationResults Results { get; set; }

		protected override void verify(TestResultsVerificationArguments arguments)
		{
		}
	}
}
