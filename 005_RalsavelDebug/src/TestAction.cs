/*
 * Parameterless delegate returning results; covariance lets a TestAction<TestResults> pass as
 * TestAction<TestResultsBase>.
 */
namespace Ralsavel.Debug
{
	public delegate T TestAction<out T>() where T : Tests.TestResultsBase;
}
