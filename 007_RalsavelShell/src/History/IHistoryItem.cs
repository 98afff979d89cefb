/*
 * History entry contract: a timestamped message provider tied to a step.
 */
using Ralsavel.Shell.Messages;

namespace Ralsavel.Shell.History
{
    public interface IHistoryItem : IMessageProvider
    {
        Step Step { get; }
    }
}
