/*
 * Transaction operation stages for history: start, rollbacking, rollbacked.
 */
namespace Ralsavel.Shell.Transactions
{
    public enum TransactionOperationType
    {
        Start,

        Rollbacking,

        Rollbacked
    }
}
