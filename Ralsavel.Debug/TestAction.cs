/*
 * Parameterless test body that returns a results object; T is covariant.
 */
namespace Ralsavel.Debug
{
    public delegate T TestAction<out T>() where T : Tests.TestResultsBase;
}
