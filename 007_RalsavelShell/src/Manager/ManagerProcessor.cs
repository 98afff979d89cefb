using Ralsavel.Collections;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Ralsavel.Shell.Manager
{
    /// <summary>
    /// Represents a contract for manager.
    /// </summary>
    public abstract class ManagerProcessor
    {
        #region Protected

        #region Properties

        /// <summary>
        /// Gets or sets a tasks that is solved by processor.
        /// </summary>
        protected ManagerProcessorTaskCollection Tasks { get; private set; }
        #endregion

        #region Methods

        /// <summary>
        /// Sets specified tasks to <see cref="P:Tasks" />.
        /// </summary>
        /// <param name="tasks">Tasks to set.</param>
        protected void SetTasks(IEnumerable<ManagerProcessorTask> tasks)
        {
            // Appends to the existing tasks and does not replace them. This only works while
            // Create has temporarily raised MaxItemCount.
            this.Tasks.AddMany(tasks);
        }

        /// <summary>
        /// Gets a maximum task count that will be created.
        /// </summary>
        /// <returns>Result task count.</returns>
        protected int GetMaxTaskCount()
        {
            // Uses the number of records passed to SetupTasks in Create.
            int recordsCount = this.recordCount;
            int maxTaskCount = this.maxTaskCount;

            if (maxTaskCount == ManagerProcessor.AutoMaxTaskCount)
            {
                // Auto mode limits the count to the physical core count. For example, with 8 cores
                // and a value of 6, the result is 6.
                return Math.Min(Profile.PhysicalCoreCount, recordsCount);
            }
            else if (maxTaskCount == int.MaxValue)
            {
                return recordsCount;
            }
            else
            {
                return Math.Min(maxTaskCount, recordsCount);
            }
        }

        /// <summary>
        /// Creates a tasks using specefied records.
        /// </summary>
        /// <param name="records">records</param>
        protected abstract void SetupTasks(ManagerRecord[] records);

        /// <summary>
        /// Initializes a new instance of the <see cref="ManagerProcessor" /> class.
        /// </summary>
        protected ManagerProcessor()
        {
        }
        #endregion

        #endregion

        #region Private
        #region Fields

        private int maxTaskCount;

        private int recordCount;
        #endregion

        #endregion

        #region Public

        #region Const

        /// <summary>
        /// Represents auto maximum task count value,
        /// so maximum task count will be equal to physical core count.
        /// </summary>
        public const int AutoMaxTaskCount = 0;
        #endregion

        #region Properties

        #region Methods

        /// <summary>
        /// Gets or sets a maximum task count that will be created.
        /// </summary>
        /// <remarks>
        /// If value is 'ManagerProcessor.AutoMaxTaskCount', maximum task count will
        /// depend on physical core count of processor.
        /// </remarks>
        public int MaxTaskCount
        {
            get
            {
                return this.maxTaskCount;
            }
            set
            {
                if (!ManagerProcessor.MaxTaskCountIsValid(value))
                    throw new ArgumentOutOfRangeException(
                        "MaxTaskCount", Resources.OutOfRange_MaxThreadCount);

                this.maxTaskCount = value;
            }
        }

        /// <summary>
        /// Gets or sets a value which indicates a log multithreaded console output.
        /// </summary>
        public ManagerThreadingMode ThreadingMode { get; set; }

        /// <summary>
        /// Solves the all records in this processor asynchronously.
        /// </summary>
        public void SolveAllAsync()
        {
            this.Tasks.SolveAllAsync(this.ThreadingMode);
        }

        /// <summary>
        /// Solves 'ThreadPriority.Normal' records in this processor synchronously
        /// and others asynchronously.
        /// </summary>
        /// <returns>Result of normal priority thread task.</returns>
        public bool SolveOneSyncAndOtherAsync()
        {
            return this.Tasks.SolveOneSyncAndOtherAsync(this.ThreadingMode);
        }

        /// <summary>
        /// Gets an information about this processor.
        /// </summary>
        /// <returns>An information about this processor.</returns>
        public ManagerProcessorInfo GetInfo()
        {
            return new ManagerProcessorInfo(this.GetType(), this.Tasks.Count);
        }

        /// <summary>
        /// Determines whether specified maximum task count is valid.
        /// </summary>
        /// <param name="maxTaskCount">Maximum task count.</param>
        /// <returns>'True' if specified maximum task count is valid; otherwise, 'false'.</returns>
        public static bool MaxTaskCountIsValid(int maxTaskCount)
        {
            // The upper bound is always true for an int, so only negative values are rejected.
            return maxTaskCount >= ManagerProcessor.AutoMaxTaskCount && maxTaskCount <= int.MaxValue;
        }

        /// <summary>
        /// Checks the <paramref name="managerProcessorType" />
        /// and gets its constructor with zero parameters.
        /// </summary>
        /// <param name="managerProcessorType">An manager processor type.</param>
        /// <returns>
        /// Instance constructor with zero parameters of the
        /// <paramref name="managerProcessorType" />.
        /// </returns>
        public static ConstructorInfo CheckTypeAndGetConstructor(Type managerProcessorType)
        {
            if (managerProcessorType == null)
                throw new ArgumentNullException("managerProcessorType");

            if (!typeof(ManagerProcessor).IsAssignableFrom(managerProcessorType))
                throw new ArgumentException(
                    Resources.InvalidCast_CannotConvert3.FormatString(
                    managerProcessorType, typeof(ManagerProcessor), "managerProcessorType"));

            // Only a non-public parameterless instance constructor is accepted. A type with a
            // public one throws here.
            var constructor = managerProcessorType
                .GetConstructor(BindingFlags.Instance | BindingFlags.NonPublic, null,
                    Type.EmptyTypes, null);

            if (constructor == null)
                throw new ArgumentException(Resources.InvalidType_RequiredConstructor.FormatString(
                    "managerProcessorType", managerProcessorType));

            return constructor;
        }
        #endregion

        #region Static

        /// <summary>
        /// Creates a manager processor of <paramref name="managerProcessorConstructor" /> type
        /// using the collection of records.
        /// </summary>
        /// <param name="managerProcessorConstructor">
        /// A constructor of the manager processor to create.
        /// </param>
        /// <param name="records">A collection of records to initialize manager processor.</param>
        /// <returns>An initialized manager processor with specified <paramref name="records" />.</returns>
        /// <param name="processorSetupAction"></param>
        public static ManagerProcessor Create(ConstructorInfo managerProcessorConstructor,
            IEnumerable<ManagerRecord> records, Action<ManagerProcessor> processorSetupAction = null)
        {
            ManagerProcessor managerProcessor =
                (ManagerProcessor)managerProcessorConstructor.Invoke(null);

            // The setup action runs before Tasks exists, so it must not touch Tasks. It is where
            // MaxTaskCount gets set.
            if (processorSetupAction != null)
                processorSetupAction(managerProcessor);

            managerProcessor.Tasks = new ManagerProcessorTaskCollection();
            // The task collection is opened to any size while SetupTasks adds tasks, then closed
            // again with 0 afterwards.
            managerProcessor.Tasks.MaxItemCount = int.MaxValue;

            if (records != null)
            {
                // Null records are dropped. When no records remain, SetupTasks is skipped and the
                // processor has no tasks.
                ManagerRecord[] recordArray = Profile.ToReadOnlyArray(records).SelectNotNull().ToArray();
                managerProcessor.recordCount = recordArray.Length;
                if (recordArray.NotEmpty())
                    managerProcessor.SetupTasks(recordArray);
            }

            managerProcessor.Tasks.MaxItemCount = 0;
            return managerProcessor;
        }

        /// <summary>
        /// Creates a manager processor of <paramref name="managerProcessorType" /> type
        /// using the collection of records.
        /// </summary>
        /// <param name="managerProcessorType">An manager processor type.</param>
        /// <param name="records">A collection of records to initialize manager processor.</param>
        /// <returns>An initialized manager processor with
        /// <paramref name="records" />.</returns>
        /// <param name="processorSetupAction"></param>
        public static ManagerProcessor Create(
            Type managerProcessorType, IEnumerable<ManagerRecord> records,
            Action<ManagerProcessor> processorSetupAction = null)
        {
            var tokenConstructor =
                ManagerProcessor.CheckTypeAndGetConstructor(managerProcessorType);
            return ManagerProcessor.Create(tokenConstructor, records, processorSetupAction);
        }

        /// <summary>
        /// Creates a manager processor of <typeparamref name="T" /> type
        /// using the collection of records.
        /// </summary>
        /// <typeparam name="T">An manager processor type.</typeparam>
        /// <param name="records">A collection of records to initialize manager processor.</param>
        /// <returns>An initialized manager processor with specified <paramref name="records" />.</returns>
        /// <param name="processorSetupAction"></param>
        public static T Create<T>(IEnumerable<ManagerRecord> records,
            Action<ManagerProcessor> processorSetupAction = null)
            where T : ManagerProcessor
        {
            return (T)ManagerProcessor.Create(typeof(T), records, processorSetupAction);
        }
        #endregion

        #endregion

        #endregion
    }

    /// <summary>
    /// Represents a manager that provides natural threading model.
    /// </summary>
    public sealed class DefaultManagerProcessor : ManagerProcessor
    {
        #region Private

        #region Methods

        #region Static

        /// <summary>
        /// Returns the list with the most items. The &lt;= comparison means that on a tie the last
        /// such list wins. Throws when the outer list is empty.
        /// </summary>
        private static List<T> getLargerList<T>(List<List<T>> items)
        {
            int count = 0;
            int index = -1;

            for (int i = 0; i < items.Count; ++i)
            {
                int itemCount = items[i].Count;

                if (count <= itemCount)
                {
                    count = itemCount;
                    index = i;
                }
            }

            if (index == -1)
                throw new InvalidOperationException("Collection is empty.");

            return items[index];
        }
        #endregion

        #endregion

        #endregion

        #region Protected

        #region Constructors

        private DefaultManagerProcessor()
        {
        }

        /// <summary>
        /// An auto-implementation of method in <see cref="ManagerProcessor" />.
        /// </summary>
        /// <param name="records"></param>
        protected override void SetupTasks(ManagerRecord[] records)
        {
            int maxTaskCount = this.GetMaxTaskCount();

            // When there are no more records than allowed tasks, each record gets its own task.
            if (records.Length <= maxTaskCount)
            {
                SetTasks(records.Select(p => new ManagerProcessorTask(new[] { p })));
                return;
            }

            // Records are grouped by priority, because a task requires all its records to share
            // one priority.
            List<List<ManagerRecord>> recordsGroups = records
                .GroupBy(p => p.ThreadPriority)
                .Select(p => p.ToList())
                .ToList();

            // Splits the largest group in half until the group count reaches the limit. For
            // example, 5 items split into 2 and 3. A group of 1 splits into 0 and 1, which gives
            // an empty list, and building a task from an empty list fails.
            while (recordsGroups.Count < maxTaskCount)
            {
                var largerItems = getLargerList(recordsGroups);
                int half = largerItems.Count / 2;
                recordsGroups.Add(largerItems.GetRange(half, largerItems.Count - half));
                largerItems.RemoveRange(half, largerItems.Count - half);
            }

            var tasks = recordsGroups
                .Select(p => new ManagerProcessorTask(p))
                .ToList();

            SetTasks(tasks);
        }
        #endregion

        #endregion
    }
}
