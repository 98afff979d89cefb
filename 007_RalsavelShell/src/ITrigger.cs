/*
 * Trigger contract: an expected result, a response and a check run against an environment.
 */
namespace Ralsavel.Shell
{
    public interface ITrigger
    {
        bool ExpectedResult { get; }

        bool Response(ShellEnvironment environment);

        void Check(ShellEnvironment environment);
    }
}
