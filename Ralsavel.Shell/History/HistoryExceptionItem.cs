/*
 * Records a history entry for an exception raised during inference, with the Error message type.
 * The exception object is kept in every history mode. The message text names the exception's
 * runtime type and message.
 */
using System;
using Ralsavel.Shared;

namespace Ralsavel.Shell.History
{
    /// <summary>
    /// Запись истории об исключении, возникшем при логическом выводе.
    /// </summary>
    public sealed class HistoryExceptionItem : HistoryMessageItem
    {
        public Exception Exception { get; private set; }

        public HistoryExceptionItem(Step step, HistoryMode mode, Exception exception)
            : base(step, mode, GetExceptionMessage(exception), HistoryMessageType.Error)
        {
            Exception = exception;
        }

        public static string GetExceptionMessage(Exception exception)
        {
            // A null exception is rejected inside the base constructor's argument, so the
            // constructor throws before the base runs.
            if (ReferenceEquals(exception, null))
                throw new ArgumentNullException("exception");
            // For an InvalidOperationException with the message X, the text is the fixed prefix
            // followed by InvalidOperationException, a colon and X.
            return String.Format("Возникло исключение {0}: {1}", exception.GetType().Name, exception.Message);
        }
    }
}
