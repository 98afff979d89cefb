/*
 * Starts the solving of the tasks held here. Every task either runs on its own new thread, or
 * Normal-priority tasks run on the caller's thread while the others run on new threads. Before
 * either, each record's environment console is told whether to use single threading, based on the
 * mode.
 */
using Ralsavel.Collections;
using Ralsavel.ObjectModel;
using Ralsavel.Shell.Inference;
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;

namespace Ralsavel.Shell.Manager
{
    /// <summary>
    /// Represents a collection of manager processor task.
    /// </summary>
    public sealed class ManagerProcessorTaskCollection : ObjectCollection<ManagerProcessorTask>
    {
        #region Private

        #region Static

        private void setEnvironmentThreadingMode(bool useSingleThreading)
        {
            // Visits every record of every task, so all environments get the same setting.
            foreach (var task in this)
            {
                foreach (var record in task.Records)
                {
                    record.Environment.Console.SetUseSingleThreading(useSingleThreading);
                }
            }
        }

        private void setupEnvironmentThreadingMode(ManagerThreadingMode threadingMode)
        {
            // Only ManagerThreadingMode.Single turns single threading on; any other mode turns it
            // off.
            this.setEnvironmentThreadingMode(threadingMode == ManagerThreadingMode.Single);
        }
        #endregion

        #endregion

        #region Public

        #region Methods

        /// <summary>
        /// Solves all tasks.
        /// </summary>
        /// <param name="threadingMode"></param>
        public void SolveAllAsync(ManagerThreadingMode threadingMode)
        {
            this.setupEnvironmentThreadingMode(threadingMode);

            // ToArray creates every thread before the first one starts.
            ManagerProcessorTaskStarter[] starters = this
                                                         .Select(p => p.SolveAsync())
                                                         .ToArray();

            for (int i = 0; i < starters.Length; )
            {
                starters[i++].StartTask();
            }
        }

        /// <summary>
        /// Solves 'ThreadPriority.Normal' task synchronously and others asynchronously.
        /// </summary>
        /// <returns>Result of normal priority thread task.</returns>
        public bool SolveOneSyncAndOtherAsync(ManagerThreadingMode threadingMode)
        {
            this.setupEnvironmentThreadingMode(threadingMode);

            // ToList fixes the groups before Clear empties the collection; a deferred GroupBy
            // would otherwise read an empty collection.
            var taskGroups = this.GroupBy(p => p.ThreadPriority).ToList();
            this.Clear();

            // Starts empty so that, with no Normal-priority tasks, nothing runs synchronously.
            ManagerProcessorTask[] normalTaskGroup = new ManagerProcessorTask[0];

            foreach (var item in taskGroups)
            {
                if (item.Key == ThreadPriority.Normal)
                {
                    normalTaskGroup = item.ToArray();
                    continue;
                }

                // These threads start before the Normal tasks below run, so both run at the same
                // time.
                foreach (var asyncTask in item)
                    asyncTask.SolveAsync().StartTask();
            }

            bool isSuccessful = true;

            // Runs one Normal task after another on the calling thread; other threads may still be
            // running when this returns.
            foreach (var task in normalTaskGroup)
            {
                task.Solve();
            }

            return isSuccessful;
        }
        #endregion

        #endregion
    }
}
