/*
 * Sealed transaction that tracks whether a goal is achieved, overriding the base message and
 * rollback hooks.
 */
using System;
using Ralsavel.Shell.Transactions;

namespace Ralsavel.Shell.Transactions
{
    /// <summary>
    /// Represents transaction with goal achievement state
    /// </summary>
    public sealed class GoalTransaction : Transaction
    {
        #region Static methods

        #region Private

        /// <summary>
        /// Maps the flag to a one-letter code, true to "Y" and false to "N"; no other value is
        /// produced.
        /// </summary>
        private static string getIsAchievedString(Boolean isAchieved)
        {
            return isAchieved ? "Y" : "N";
        }

        #endregion

        #endregion

        #region Methods

        #region Protected methods

        protected override string getMessage()
        {
            return default(string);
        }

        protected override void rollback()
        {
        }

        #endregion

        #endregion
    }
}
