/*
 * Base class for undoable transactions. Rollback runs the subclass's rollback at most once,
 * because it sets isCommited afterwards and later calls skip the work. The creation time is
 * captured in the constructor, and GetMessage appends it to the subclass message.
 */
using System;
using System.Diagnostics.Contracts;
using Ralsavel.Shared;

namespace Ralsavel.Shell.Transactions
{
    public abstract class Transaction : ITransaction
    {
        readonly DateTime dateTime;

        bool isCommited;

        [KnowledgeExecutionProhibited]
        public void Rollback()
        {
            if (!this.isCommited)
            {
                // If rollback throws, isCommited stays false, so a later Rollback call tries
                // again.
                this.rollback();
                this.isCommited = true;
            }
        }



        protected abstract void rollback();

        protected abstract string getMessage();



        protected Transaction(TransactionStack linkedTransactionStack)
        {
            Contract.Requires<ArgumentNullException>(linkedTransactionStack != null);

            this.dateTime = DateTime.Now;
        }



        #region Свойства
        public bool IsCommited
        {
            get { return this.isCommited; }
        }

        public DateTime DateTime
        {
            get { return this.dateTime; }
        }
        #endregion



        #region ITransaction
        public string GetMessage()
        {
            string message = this.getMessage();
            string dateTimeString = this.DateTime.Humanize(HumanDateFormat.ShortDateLongTimeWithOffset);

            // Example: a subclass message "X" becomes "X", a newline, then the date template
            // filled with the humanized local creation time.
            message += Environment.NewLine + Strings.HistoryMessageDateTimeTemplate.Check(dateTimeString);

            return message;
        }
        #endregion
    }
}
