/*
 * Base types for undoable changes held on a TransactionStack. A Transaction takes its timestamp
 * from the stack when created, and its Rollback runs the subclass's rollback at most once
 * successfully while the stack's IsRollbackingState flag is raised. CollectionTransaction holds a
 * collection, an item and the environment, and offers AddItem and RemoveItem helpers that change
 * the collection inside the "ForbidTransactions" execution mode. Its message is built from an
 * action name, a type name and the item's name, and KnowledgeTransaction fixes the last two for
 * knowledge items.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;

using Ralsavel.ObjectModel;

namespace Ralsavel.Shell.Transactions
{
    public abstract class Transaction
        : ITransaction, Messages.IMessageProvider
    {
        #region Property LinkedTransactionStack

        private readonly TransactionStack linkedTransactionStack;
        public TransactionStack LinkedTransactionStack
        {
            get { return linkedTransactionStack; }
        }

        #endregion

        #region Property IsCommited

        /// <summary>
        /// Becomes true only after rollback() returns without throwing; nothing else in these files
        /// sets it.
        /// </summary>
        private bool isCommited;
        public bool IsCommited
        {
            get { return isCommited; }
        }

        #endregion

        #region Property DateTime

        private readonly DateTime dateTime;
        public DateTime DateTime
        {
            get { return dateTime; }
        }

        #endregion

        protected Transaction(TransactionStack linkedTransactionStack)
        {
            if (linkedTransactionStack == null)
                throw new ArgumentNullException("linkedTransactionStack");
            this.linkedTransactionStack = linkedTransactionStack;
            this.isCommited = false;
            // Snapshots the stack's time at creation. Later changes to the stack's clock do not
            // alter it.
            this.dateTime = linkedTransactionStack.DateTime;
        }

        protected abstract void rollback();

        [KnowledgeExecutionProhibited]
        public void Rollback()
        {
            // The knowledge-execution check runs even when the transaction has already been rolled
            // back.
            LinkedTransactionStack.Environment.CheckKnowledgeExecution();
            if (!IsCommited)
            {
                // The previous flag value is saved and restored in finally. A nested rollback
                // therefore leaves the flag as it found it, and an exception cannot leave the flag
                // stuck on.
                var oldState = LinkedTransactionStack.IsRollbackingState;
                LinkedTransactionStack.IsRollbackingState = true;
                try
                {
                    rollback();
                    // Set only after rollback() succeeds. If rollback() throws, IsCommited stays
                    // false, so a later Rollback call tries again.
                    isCommited = true;
                }
                finally
                {
                    LinkedTransactionStack.IsRollbackingState = oldState;
                }
            }
        }

        protected abstract string getMessage();

        public string GetMessage()
        {
            return getMessage();
        }
    }

    public abstract class CollectionTransaction<TItem, TCollection>
        : Transaction
        where TItem : class
        where TCollection : Collection<TItem>
    {
        public TCollection ItemCollection { get; private set; }

        public TItem Item { get; private set; }

        public ShellEnvironment Environment { get; private set; }

        protected CollectionTransaction(TransactionStack linkedTransactionStack, ShellEnvironment environment, TCollection itemCollection, TItem item)
            : base(linkedTransactionStack)
        {
            if (ReferenceEquals(itemCollection, null))
                throw new ArgumentNullException("itemCollection");
            if (ReferenceEquals(item, null))
                throw new ArgumentNullException("item");
            if (ReferenceEquals(environment, null))
                throw new ArgumentNullException("environment");
            ItemCollection = itemCollection;
            Item = item;
            Environment = environment;
        }

        protected abstract string ActionName { get; }

        protected abstract string GetItemName(TItem item);

        protected virtual string DefaultTypeName
        {
            get { return "элемент"; }
        }

        protected virtual string GetTypeName()
        {
            // Combines the default word with the CLR name of TItem. For example, when TItem is
            // Goal, the type part ends in "Goal".
            return string.Format("{0} {1}", DefaultTypeName, typeof(TItem).Name);
        }

        protected void AddItem()
        {
            // The collection change runs as a callback inside the "ForbidTransactions" mode rather
            // than directly.
            Environment.ExecuteInMode(addItemMode, new[] { "ForbidTransactions" });
        }

        private void addItemMode()
        {
            TCollection collection = ItemCollection;
            collection.Add(Item);
        }

        protected void RemoveItem()
        {
            Environment.ExecuteInMode(removeItemMode, new[] { "ForbidTransactions" });
        }

        /// <summary>
        /// Collection.Remove returns false when Item is not present. RemoveItem returns void and
        /// does not pass that result on.
        /// </summary>
        private bool removeItemMode()
        {
            TCollection collection = ItemCollection;
            return collection.Remove(Item);
        }

        protected sealed override string getMessage()
        {
            // Sealed, so subclasses shape the message only through ActionName, DefaultTypeName,
            // GetTypeName and GetItemName. The output is the action, then the type name, then the
            // item name in quotes, followed by a period.
            return string.Format("{0} {1} \"{2}\".", ActionName, GetTypeName(), GetItemName(Item));
        }
    }

    public abstract class KnowledgeTransaction<T>
        : CollectionTransaction<T, KnowledgeCollection<T>>
        where T : Knowledge
    {
        protected KnowledgeTransaction(TransactionStack linkedTransactionStack, ShellEnvironment environment, KnowledgeCollection<T> knowledgeCollection, T item)
            : base(linkedTransactionStack, environment, knowledgeCollection, item)
        {
        }

        protected override string DefaultTypeName
        {
            get { return "знание"; }
        }

        protected override string GetItemName(T item)
        {
            // Knowledge items are named in messages by their Name property.
            return item.Name;
        }
    }
}
