/*
 * Transaction contract: a committed flag and rollback, plus a timestamped message.
 */
using Ralsavel.Shell.Messages;

namespace Ralsavel.Shell.Transactions
{
    public interface ITransaction : IMessageProvider
    {
        bool IsCommited { get; }

        [KnowledgeExecutionProhibited]
        void Rollback();
    }
}
