using Ralsavel.Collections;
using Ralsavel.ObjectModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Threading;

namespace Ralsavel.Shell.Manager
{
    /// <summary>
    /// Represents a sender of processing of specified records to receive the result
    /// of records processing.
    /// </summary>
    public sealed class ManagerProcessToken : IDisposable
    {
        #region Fields

        private readonly ReadOnlyCollection<ManagerRecord> records;
        /// <summary>
        /// tokenKey is private and serves only as proof that a call comes from this token.
        /// </summary>
        private readonly object tokenKey = new object(), syncRoot = new object(),
            closingSyncRoot = new object(), finishedSyncRoot = new object();
        private readonly ManagerProcessorInfo processorInfo;

        #region Events

        private EventHandler processFinished;
        private int counter;
        private ManualResetEvent processFinishedEvent;
        #endregion

        #endregion

        #region Private

        #region Methods

        #region Event handling

        /// <summary>
        /// Runs once per record finish. When the count reaches the number of records, completion
        /// fires exactly once, provided each record reports only once.
        /// </summary>
        private void record_ProcessFinished(object sender, EventArgs e)
        {
            lock (this.syncRoot)
            {
                ++this.counter;

                if (this.counter == this.records.Count)
                {
                    this.onProcessFinished();
                }
            }
        }

        /// <summary>
        /// Closes 'processFinishedEvent' when process has been finished.
        /// </summary>
        private void closeProcessFinishedEvent()
        {
            lock (this.closingSyncRoot)
            {
                if (this.processFinishedEvent != null)
                {
                    this.processFinishedEvent.Close();
                    this.processFinishedEvent = null;
                }
            }
        }

        /// <summary>
        /// Returns at once when already finished. Otherwise it waits, and a false result from the
        /// wait throws TimeoutException.
        /// </summary>
        private ManagerProcessResult waitForResults(Func<bool> waitAction)
        {
            this.CheckDisposed();

            if (!(this.IsFinished || this.tryWait(waitAction)))
            {
                throw new TimeoutException(
                    string.Format(
                    Resources.Timeout,
                    "It waits until processing has been finished."
                ));
            }

            return this.ProcessResult;
        }

        /// <summary>
        /// Runs the wait. The event is closed and released only after the process has finished,
        /// so if it is already gone the result depends on IsFinished.
        /// </summary>
        private bool tryWait(Func<bool> waitAction)
        {
            try
            {
                return waitAction();
            }
            catch (ObjectDisposedException)
            {
                return this.IsFinished;
            }
            catch (NullReferenceException)
            {
                return this.IsFinished;
            }
        }
        #endregion

        #endregion

        #endregion

        #region Public

        #region Properties

        /// <summary>
        /// Gets a collection of process records.
        /// </summary>
        public ReadOnlyCollection<ManagerRecord> Records { get { return this.records; } }

        /// <summary>
        /// Gets a value whether process has been finished.
        /// </summary>
        public bool IsFinished { get; private set; }

        /// <summary>
        /// Gets a result of the process, if <see cref="P:IsFinished" /> is true;
        /// otherwise, null.
        /// </summary>
        public ManagerProcessResult ProcessResult { get; private set; }

        /// <summary>
        /// Gets an information about processor of records that sends this token.
        /// </summary>
        public ManagerProcessorInfo ProcessorInfo { get { return this.processorInfo; } }
        #endregion

        #region Events

        /// <summary>
        /// Occurs when all records have been processed.
        /// </summary>
        public event EventHandler ProcessFinished
        {
            add
            {
                lock (this.syncRoot)
                {
                    // A handler added after completion is invoked immediately. The syncRoot lock
                    // keeps this from racing with the final count.
                    if (this.IsFinished)
                        value(this, EventArgs.Empty);
                    else
                        this.processFinished += value;
                }
            }
            remove
            {
                this.processFinished -= value;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Raises <see cref="E:ProcessFinished" /> event.
        /// </summary>
        private void onProcessFinished()
        {
            lock (this.finishedSyncRoot)
            {
                // The result is published before IsFinished is set, so readers who see IsFinished
                // also find ProcessResult set.
                ProcessResult = ManagerProcessResult.Create(this, this.tokenKey);

                this.IsFinished = true;

                if (this.processFinishedEvent != null)
                {
                    this.processFinishedEvent.Set();
                }
            }

            EventHandler handler = this.processFinished;

            if (handler != null)
                handler(this, EventArgs.Empty);

            // The event is closed after handlers run. A waiter that enters after this point has no
            // event object left to wait on.
            this.closeProcessFinishedEvent();
        }

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ManagerProcessToken" /> class
        /// using specified records to receive the result of their processing.
        /// </summary>
        /// <param name="records">Processing records.</param>
        /// <param name="processorInfo">An information about processor of records 
        /// that sends new instance.</param>
        public ManagerProcessToken(
            IEnumerable<ManagerRecord> records, ManagerProcessorInfo processorInfo)
        {
            Profile.AssertNotEmpty(records);
            // Record order is fixed here, and the count is the number of finishes to wait for.
            var recordsToAdd = records.ToReadOnly();

            this.records = recordsToAdd;
            this.processorInfo = processorInfo;

            foreach (var record in recordsToAdd)
            {
                record.ProcessFinished += this.record_ProcessFinished;
            }

            // Created last, after handlers are attached. A record finishing early still hits the
            // Set call inside onProcessFinished.
            this.processFinishedEvent = new ManualResetEvent(false);
        }
        #endregion

        /// <summary>
        /// Waits until processing has been finished.
        /// </summary>
        /// <returns>The process result.</returns>
        public ManagerProcessResult WaitForResults()
        {
            return this.waitForResults(() => this.processFinishedEvent.WaitOne());
        }

        /// <summary>
        /// Waits until processing has been finished
        /// or specified number of milliseconds elapses.
        /// </summary>
        /// <param name="millisecondsTimeout">Time to wait.</param>
        /// <returns>The process result.</returns>
        public ManagerProcessResult WaitForResults(int millisecondsTimeout)
        {
            return this.waitForResults(() => this.processFinishedEvent.WaitOne(millisecondsTimeout));
        }

        /// <summary>
        /// Waits until processing has been finished
        /// or specified number of milliseconds elapses.
        /// </summary>
        /// <param name="timeout">Time to wait.</param>
        /// <returns>The process result.</returns>
        public ManagerProcessResult WaitForResults(TimeSpan timeout)
        {
            return this.waitForResults(() => this.processFinishedEvent.WaitOne(timeout));
        }

        /// <summary>
        /// Determines whether specified <paramref name="tokenKey" /> is key of this processor.
        /// </summary>
        /// <param name="tokenKey">Processor key.</param>
        public void CheckKey(object tokenKey)
        {
            // Reference comparison, since the key is a plain object.
            if (tokenKey != this.tokenKey)
                throw new ArgumentException("tokenKey");
        }
        #endregion

        #region Dispose

        /// <summary>
        /// Gets whether current object is disposed.
        /// </summary>
        public bool IsDisposed { get; private set; }

        private void CheckDisposed()
        {
            if (this.IsDisposed)
                throw new ObjectDisposedException("Current object has been disposed.");
        }

        private void Dispose(bool disposing)
        {
            if (this.IsDisposed)
                return;

            if (disposing)
            {
                lock (this.syncRoot)
                {
                    Debug.Assert(this.processFinishedEvent == null);
                }

                // Handlers are detached so the records stop referencing this token.
                foreach (var record in records)
                {
                    record.ProcessFinished -= this.record_ProcessFinished;
                }
            }

            this.IsDisposed = true;
        }

        /// <summary>
        /// See <see cref="P:Ralsavel.ObjectModel.IDisposableObjectExtended.IsDisposed" />.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
        }
        #endregion

        #endregion
    }
}
