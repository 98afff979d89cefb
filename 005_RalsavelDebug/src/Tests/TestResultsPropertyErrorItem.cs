/*
 * Error item naming a results property, built from that name; its string matches the propertyName
 * parameter that TestResultsVerificationArguments.AssertProperty takes.
 */
using Ralsavel.Debug.Log;

namespace Ralsavel.Debug.Tests
{
	public sealed class TestResultsPropertyErrorItem : ITestResultsErrorItem
	{
		#region ITestResultsErrorItem members

		private readonly string propertyName;

		public string PropertyName
		{
			get
			{
				return null;
			}
		}
		

		public string GetMessage()
		{
			return null;
		}

		#endregion

		public TestResultsPropertyErrorItem(string propertyName)
		{
		
		}
	}
}
