/*
 * A stack of message providers that is itself a message provider. Its message reports the item
 * count and the message of the item LastItem returns. Its DateTime comes from a function a
 * subclass may install once, and otherwise from the current local time.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

using Ralsavel.ObjectModel;

namespace Ralsavel.Shell.Messages
{
    public class MessageStack<T>
        : ObjectStack<T>, IMessageProvider
        where T : IMessageProvider
    {
        #region Property DateTime

        private Func<DateTime> getDateTime;
        /// <summary>
        /// Rejects null and any second call, so once a time source is installed it is fixed for the
        /// stack's lifetime.
        /// </summary>
        protected void SetGetDateTime(Func<DateTime> getDateTime)
        {
            if (getDateTime == null)
                throw new ArgumentNullException("getDateTime");
            if (this.getDateTime != null)
                throw new InvalidOperationException("getDateTime function has already been set.");
            this.getDateTime = getDateTime;
        }
        public DateTime DateTime
        {
            get
            {
                if (getDateTime == null)
                    return DateTime.Now;
                return getDateTime();
            }
        }

        #endregion

        public MessageStack(IEnumerable<T> items = null, bool isReadOnly = false)
            : base(items, isReadOnly)
        {
        }

        protected virtual string GetMessage(string lastText)
        {
            // Formats the count together with the last item's text, substituting a fixed "not set"
            // phrase when lastText is null. Subclasses can override this to change the wording.
            return string.Format("Стек содержит {0} элементов. Последний элемент: {1}", Count, lastText ?? "не задан.");
        }

        public string GetMessage()
        {
            // An empty stack has no LastItem, so null is passed and the fallback phrase is used.
            if (Count == 0)
                return GetMessage(null);
            string lastText = LastItem.GetMessage();
            return GetMessage(lastText);
        }
    }
}
