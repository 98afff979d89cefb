using System;
using System.Reflection;

namespace Ralsavel.Shell.Manager
{
    /// <summary>
    /// Represents an implementation of <see cref="IManagerProcessorFactory" /> interface.
    /// </summary>
    public class ManagerProcessorFactory : IManagerProcessorFactory
    {
        #region Protected

        #region Methods

        /// <summary>
        /// Performs manager processor preparation before its creation.
        /// </summary>
        /// <param name="processor">Manager processor to prepare.</param>
        protected virtual void setupManagerProcessor(ManagerProcessor processor)
        {
        }
        #endregion

        #endregion

        #region Private

        #region Fields

        private int maxTaskCount;
        private Type creatorType;
        private ConstructorInfo managerProcessorConstructor;
        #endregion

        #endregion

        #region Public

        #region Properties

        /// <summary>
        /// Gets or sets maximum task count of the manager.
        /// </summary>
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
        /// Gets or sets manager processor type.
        /// </summary>
        public Type CreatorType
        {
            get
            {
                return this.creatorType;
            }
            set
            {
                // Validated first, so an invalid type throws and leaves both fields unchanged.
                this.managerProcessorConstructor = ManagerProcessor.CheckTypeAndGetConstructor(value);
                this.creatorType = value;
            }
        }

        #endregion

        #region Methods

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ManagerProcessorFactory" /> class.
        /// </summary>
        /// <param name="creatorType">A manager processor type to create.</param>
        public ManagerProcessorFactory(Type creatorType)
        {
            this.CreatorType = creatorType;
        }
        #endregion
        #region IManagerProcessorFactory

        /// <summary>
        /// Created a manager processor using the collection of 'records'.
        /// </summary>
        /// <param name="records">A collection of records to initialize manager processor.</param>
        /// <returns>An initialized manager processor with specified 'records'.</returns>
        public ManagerProcessor CreateManagerProcessor(System.Collections.Generic.IEnumerable<ManagerRecord> records)
        {
            ManagerProcessor processor = ManagerProcessor.Create(
                this.managerProcessorConstructor, records, this.prepareProcessor);

            return processor;
        }
        #endregion

        #region Private

        private void prepareProcessor(ManagerProcessor p)
        {
            // The factory's limit is copied into each processor before the subclass hook runs.
            p.MaxTaskCount = this.MaxTaskCount;
            this.setupManagerProcessor(p);
        }
        #endregion

        #endregion

        #endregion
    }
}
