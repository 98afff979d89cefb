/*
 * Outcome of an inference cycle: roll back, proceed or succeed.
 */
namespace Ralsavel.Shell.Inference
{
    public enum InferenceCycleAction
    {
        Rollback,

        Proceed,

        Success
    }
}
