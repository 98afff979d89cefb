/*
 * Serializable results type whose payload is a VerificationResults value; verify overrides the
 * protected hook that TestResultsBase declares for subclasses.
 */
using System;
using Ralsavel.Debug.Tests;
using Ralsavel.Core.Models.Verification;
using Ralsavel.Core;

namespace Ralsavel.Debug.Core.Models.Verification
{
	[Serializable]
	public sealed class TestResults : TestResultsBase
	{
		public VerificationResults Results { get; set; }

		protected override void verify(TestResultsVerificationArguments arguments)
		{
		}
	}
}
