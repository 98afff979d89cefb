/*
 * Inference unit contract: its environment, a context id and a method that runs inference.
 */
namespace Ralsavel.Shell.Inference
{
    public interface IInferenceUnit
    {
        ShellEnvironment Environment { get; }

        int ContextId { get; }

        [KnowledgeExecutionProhibited]
        bool ProcessInference();
    }
}
