using Ralsavel.Collections;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;

namespace Ralsavel.Shell.Manager
{
    /// <summary>
    /// Represents a manager task that have equal thread priority.
    /// </summary>
    public sealed class ManagerProcessorTask
    {
        #region Fields

        private readonly ReadOnlyCollection<ManagerRecord> records;
        private readonly ThreadPriority threadPriority;
        private readonly object syncRoot = new object();
        private bool isSolved;

        #region Events

        /// <summary>
        /// Occurs when this task has been solved.
        /// </summary>
        public event EventHandler Solved;
        #endregion

        #endregion

        #region Private

        #region Methods

        private void setIsSolved()
        {
            lock (this.syncRoot)
            {
                this.isSolved = true;
            }
        }

        private void solveSync()
        {
            // Records are solved in order on the calling thread. An exception stops the loop, and
            // neither the flag nor the Solved event is set.
            foreach (var record in this.records)
            {
                record.Solve();
            }

            this.setIsSolved();
        }
        #endregion

        #endregion

        #region Public

        #region Properties

        /// <summary>
        /// Gets a collection of <see cref="ManagerRecord" /> inherited tasks.
        /// </summary>
        public ReadOnlyCollection<ManagerRecord> Records { get { return this.records; } }

        /// <summary>
        /// Gets a thread priority of which the task inherited.
        /// </summary>
        public ThreadPriority ThreadPriority { get { return this.threadPriority; } }

        /// <summary>
        /// Gets a value whether this task is solved.
        /// </summary>
        public bool IsSolved
        {
            get
            {
                lock (this.syncRoot)
                {
                    return this.isSolved;
                }
            }
        }

        #region Methods

        /// <summary>
        /// Raises <see cref="E:Solved" /> event.
        /// </summary>
        private void onSolved()
        {
            EventHandler handler = this.Solved;

            if (handler != null)
                handler(this, EventArgs.Empty);
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ManagerProcessorTask" /> class.
        /// </summary>
        /// <param name="records">Collection of inherited records.</param>
        public ManagerProcessorTask(IEnumerable<ManagerRecord> records)
        {
            // Records must be non-empty. The first record decides the priority, and every other
            // record must match it.
            Profile.AssertEnumerableItems(records);
            this.records = records.ToReadOnly();

            this.threadPriority = this.records[0].ThreadPriority;

            if (!this.records.All(record => record.ThreadPriority == this.threadPriority))
                throw new ArgumentException("All records must have equal thread priority.", "records");
        }
        #endregion

        /// <summary>
        /// Solves all inherited <see cref="ManagerRecord" /> synchronously,
        /// from <see cref="P:Records" /> property.
        /// </summary>
        public void Solve()
        {
            this.solveSync();
            this.onSolved();
        }

        /// <summary>
        /// Solves all inherited <see cref="ManagerRecord" /> asynchronously with created 
        /// <see cref="T:System.Threading.Thread" />,
        /// from <see cref="P:Records" /> property.
        /// </summary>
        /// <returns>Starter of solve action that needs start.</returns>
        public ManagerProcessorTaskStarter SolveAsync()
        {
            Thread thread = new Thread(this.Solve);
            // The thread is created but not started. The caller starts it through the returned
            // starter.
            thread.Priority = this.threadPriority;
            return new ManagerProcessorTaskStarter(thread);
        }

        /// <summary>
        /// Initializes global variables of specified thread.
        /// </summary>
        /// <param name="thread">Thread to init.</param>
        public void InitGlobalsForThread(Thread thread)
        {
            // Only the first record initializes the globals for the thread.
            this.Records[0].InitGlobalsForThread(thread);
        }
        #endregion

        #endregion
    }
}
