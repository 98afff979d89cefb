/*
 * Factory contract that creates an inference unit for a given shell environment.
 */
using Ralsavel.Shell.Inference;

namespace Ralsavel.Shell.Manager
{
    public interface IInferenceUnitFactory
    {
        IInferenceUnit CreateInferenceUnit(ShellEnvironment environment);
    }
}
