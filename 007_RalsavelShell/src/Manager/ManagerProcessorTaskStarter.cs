using System;
using System.Threading;

namespace Ralsavel.Shell.Manager
{
    /// <summary>
    /// Represents an action to start solving.
    /// </summary>
    public sealed class ManagerProcessorTaskStarter
    {
        #region Fields

        private Thread taskThread;
        #endregion

        #region Public

        #region Class

        #region Methods

        /// <summary>
        /// Initializes a new instance of the <see cref="ManagerProcessorTaskStarter" /> class
        /// with specified solve thread and task.
        /// </summary>
        /// <param name="taskThread">A solving thread.</param>
        public ManagerProcessorTaskStarter(Thread taskThread)
        {
            if (taskThread == null)
                throw new ArgumentNullException("taskThread");

            this.taskThread = taskThread;
        }
        #endregion

        #endregion

        #region Methods

        /// <summary>
        /// Starts the solving task.
        /// </summary>
        /// <returns>True if started; false if already started.</returns>
        public bool StartTask()
        {
            if (this.taskThread == null)
                return false;

            // Start is called once, then the reference is dropped, so later calls return false
            // instead of starting the thread again.
            this.taskThread.Start();
            this.taskThread = null;
            return true;
        }
        #endregion

        #endregion
    }
}
