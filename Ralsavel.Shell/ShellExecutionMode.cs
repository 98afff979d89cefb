/*
 * Holds a set of execution mode names as strings, with five named constants for mode strings. It
 * is built from a sequence or an argument list and read back through a read-only view.
 */
using System;
using System.Collections.Generic;
using System.Collections;

using Ralsavel.ObjectModel;

namespace Ralsavel.Shell
{
    public sealed class ShellExecutionMode : ObjectCollection<String>
    {
        public const string ForbidTransactions = "ForbidTransactions";
        public const string KnowledgeExecution = "KnowledgeExecution";
        public const string ConditionExecution = "ConditionExecution";
        public const string SetupGlobals = "SetupGlobals";
        public const string AllowExecutionStateChanging = "AllowExecutionStateChanging";        

        /// <summary>
        /// The base collection starts empty and writable, then the items are added in order; a null
        /// sequence leaves the set empty instead of throwing.
        /// </summary>
        public ShellExecutionMode(IEnumerable<string> items = null)
            : base(null, false)
        {
            if (!ReferenceEquals(items, null))
            {
                AddRange(items);
            }
        }

        /// <summary>
        /// Режимы набора в виде коллекции только для чтения.
        /// </summary>
        public System.Collections.ObjectModel.ReadOnlyCollection<string> Modes
        {
            get { return AsReadOnly(); }
        }

        /// <summary>
        /// Проверять ли запрет выполнения знаний по завершении действия в этом режиме.
        /// </summary>
        public bool AotoCheckKnowledgeExecution { get; set; }

        /// <summary>
        /// The cast binds this call to the sequence constructor rather than back to this one, so
        /// each array element is added.
        /// </summary>
        public ShellExecutionMode(params string[] items)
            : this((IEnumerable<string>)items)
        { 
        }
    }
}
