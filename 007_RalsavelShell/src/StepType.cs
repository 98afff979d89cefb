/*
 * Kinds of step: initialization, inference, completion or restart.
 */
namespace Ralsavel.Shell
{
    public enum StepType
    {
        Initialization,

        Inference,

        Completion,

        Restart
    }
}
