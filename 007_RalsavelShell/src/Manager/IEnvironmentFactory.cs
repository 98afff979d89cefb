/*
 * Factory contract that returns a shell environment from CreateEnvironment.
 */
namespace Ralsavel.Shell.Manager
{
    public interface IEnvironmentFactory
    {
        ShellEnvironment CreateEnvironment();
    }
}
