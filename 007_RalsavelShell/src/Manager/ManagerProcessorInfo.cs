using System;

namespace Ralsavel.Shell.Manager
{
    /// <summary>
    /// Represents an information object about task processor.
    /// </summary>
    public sealed class ManagerProcessorInfo
    {
        #region Fields

        /// <summary>
        /// A snapshot of the task count taken when the info was created. Later changes to the
        /// processor do not update it.
        /// </summary>
        private readonly int taskCount;
        private readonly Type processorType;
        #endregion

        #region Public

        #region Properties

        /// <summary>
        /// Gets a count of tasks.
        /// </summary>
        public int TaskCount { get { return this.taskCount; } }

        /// <summary>
        /// Gets a type of processor.
        /// </summary>
        public Type ProcessorType { get { return this.processorType; } }
        #endregion

        #region Methods

        /// <summary>
        /// Initializes a new instance of the <see cref="ManagerProcessorInfo" /> class
        /// using specified task count and processor type.
        /// </summary>
        /// <param name="processorType">A processor type.</param>
        /// <param name="taskCount">A task count.</param>
        public ManagerProcessorInfo(Type processorType, int taskCount)
        {
            this.taskCount = taskCount;
            this.processorType = processorType;
        }
        #endregion

        #endregion
    }
}
