/*
 * A sealed Transaction whose rollback body is empty, so rolling it back changes no state; it
 * overrides only rollback and the message hook.
 */
using System;

namespace Ralsavel.Shell.Transactions
{
    /// <summary>
    /// Represents fake transaction
    /// </summary>
    public sealed class FakeTransaction : Transaction
    {
        #region Methods

        #region Protected methods

        protected override void rollback()
        {
        }

        protected override String getMessage()
        {
            return default(String);
        }

        #endregion

        #endregion
    }
}
