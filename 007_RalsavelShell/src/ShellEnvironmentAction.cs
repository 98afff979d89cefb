/*
 * Parameterless void delegate type for shell environment actions.
 */
namespace Ralsavel.Shell
{
    public delegate void ShellEnvironmentAction();
}
