using Ralsavel.Resources;
using Ralsavel.Shell.Inference;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Ralsavel.Shell.Manager
{
    /// <summary>
    /// Represents a manager that uses system threading.
    /// </summary>
    public sealed class ShellManager : MarshalByRefObject, IDisposable
    {
        #region Fields

        private ManagerRecordCollection records;
        private IEnvironmentFactory environmentFactory;
        private IInferenceUnitFactory inferenceUnitFactory;
        private IManagerProcessorFactory managerProcessorFactory;
        #endregion

        #region Private

        #region Methods

        private void Dispose(bool disposing)
        {
            if (this.IsDisposed)
                return;

            if (disposing)
            {
                // Disposing the manager disposes the record collection, and no records can be
                // added after that.
                this.records.Dispose();
            }

            this.IsDisposed = true;
        }

        private void CheckDisposed()
        {
            if (this.IsDisposed)
                throw new ObjectDisposedException("Current manager has been disposed.");
        }

        private ManagerProcessToken solveRecords(
            IEnumerable<ManagerRecord> records, Action<ManagerProcessor> solveAction)
        {
            this.CheckDisposed();

            var processor = this.ManagerProcessorFactory.CreateManagerProcessor(records);
            // The processor is created and its tasks built before the token exists. The threading
            // mode is applied before solving.
            processor.ThreadingMode = this.ThreadingMode;
            var info = processor.GetInfo();
            // The token subscribes to the records before solveAction starts them, so no finish
            // event is missed.
            var token = new ManagerProcessToken(records, info);

            solveAction(processor);

            return token;
        }
        #endregion

        #endregion

        #region Public

        #region Properties

        /// <summary>
        /// Gets or sets a threading model.
        /// </summary>
        public ManagerThreadingMode ThreadingMode { get; set; }

        /// <summary>
        /// Gets or sets an environment factory for current <see cref="ShellManager" /> inherited
        /// <see cref="ShellEnvironment" /> instances.
        /// </summary>
        public IEnvironmentFactory EnvironmentFactory
        {
            get
            {
                return this.environmentFactory;
            }
            set
            {
                if (value == null)
                    throw new ArgumentNullException("value");

                this.environmentFactory = value;
            }
        }

        /// <summary>
        /// Gets the current environment factory if it is an <see cref="EnvironmentFactory" />;
        /// otherwise, null.
        /// </summary>
        public EnvironmentFactory DefaultEnvironmentFactory
        {
            get
            {
                return this.environmentFactory as EnvironmentFactory;
            }
        }

        /// <summary>
        /// Gets or sets an inference unit factory for current <see cref="ShellManager" /> inherited
        /// <see cref="IInferenceUnit" /> instances.
        /// </summary>
        public IInferenceUnitFactory InferenceUnitFactory
        {
            get
            {
                return this.inferenceUnitFactory;
            }
            set
            {
                if (value == null)
                    throw new ArgumentNullException("value");

                this.inferenceUnitFactory = value;
            }
        }

        /// <summary>
        /// Gets the current inference unit factory if it is an <see cref="InferenceUnitFactory" />;
        /// otherwise, null.
        /// </summary>
        public InferenceUnitFactory DefaultInferenceUnitFactory
        {
            get
            {
                return this.inferenceUnitFactory as InferenceUnitFactory;
            }
        }

        /// <summary>
        /// Gets or sets an manager processor factory for current
        /// <see cref="ShellManager" /> inherited instances.
        /// </summary>
        public IManagerProcessorFactory ManagerProcessorFactory
        {
            get
            {
                return this.managerProcessorFactory;
            }
            set
            {
                if (value == null)
                    throw new ArgumentNullException("value");

                this.managerProcessorFactory = value;
            }
        }

        /// <summary>
        /// Gets the current manager processor factory if it is a <see cref="ManagerProcessorFactory" />;
        /// otherwise, null.
        /// </summary>
        public ManagerProcessorFactory DefaultManagerProcessorFactory
        {
            get
            {
                return this.managerProcessorFactory as ManagerProcessorFactory;
            }
        }

        /// <summary>
        /// Gets a collection of records of rule sets,
        /// that will be processed by this manager.
        /// </summary>
        public ManagerRecordCollection Records { get { return this.records; } }

        /// <summary>
        /// Gets a value indicating whether this manager is disposed.
        /// </summary>
        public bool IsDisposed { get; private set; }
        #endregion

        #region Methods

        #region Add/Remove records

        /// <summary>
        /// Adds a record, containing particular <see cref="RuleSet" />, to this
        /// manager processing queue using specified type.
        /// </summary>
        /// <param name="ruleSetType">
        /// The type of rule set to create <see cref="ShellEnvironment" /> instance
        /// using the <see cref="P:EnvironmentFactory" />.
        /// </param>
        /// <param name="threadPriority">
        /// Thread priority of task that will be processed rules inherited by
        /// the <see cref="RuleSet" /> instance.
        /// </param>
        /// <returns>Added manager record.</returns>
        public ManagerRecord AddRecord(Type ruleSetType, ThreadPriority threadPriority = ThreadPriority.Normal)
        {
            ManagerRecord record = ManagerRecord.Create(
                ruleSetType, threadPriority, this.EnvironmentFactory, this.InferenceUnitFactory);

            // The collection rejects a record whose environment is already present in it.
            this.records.Add(record);

            return record;
        }

        /// <summary>
        /// Adds a record, containing particular <see cref="RuleSet" />, to this
        /// manager processing queue using specified generic parameter.
        /// </summary>
        /// <typeparam name="TRuleSet">
        /// The type of rule set to create <see cref="ShellEnvironment" /> instance
        /// using the <see cref="P:EnvironmentFactory" />.
        /// </typeparam>
        /// <param name="threadPriority">
        /// Thread priority of task that will be processed rules inherited by
        /// the <see cref="RuleSet" /> instance.
        /// </param>
        /// <returns>Added manager record.</returns>
        public ManagerRecord AddRecord<TRuleSet>(ThreadPriority threadPriority = ThreadPriority.Normal)
            where TRuleSet : RuleSet
        {
            return this.AddRecord(typeof(TRuleSet), threadPriority);
        }

        /// <summary>
        /// Removes the <see cref="RuleSet" /> of specified type.
        /// </summary>
        /// <param name="ruleSetType">
        /// The type of rule set to remove from <see cref="M:Records" />.
        /// </param>
        /// <returns>'True' if the record was successfully removed; otherwise, 'false'.</returns>
        public bool RemoveRecords(Type ruleSetType)
        {
            return this.records.RemoveAll(m =>
            {
                // Records whose environment has no rule set are never removed. The type match is
                // exact, so derived types do not match.
                RuleSet ruleSet = m.Environment.RuleSet;

                if (ruleSet == null)
                    return false;

                return ruleSet.GetType() == ruleSetType;
            }) != 0;
        }

        /// <summary>
        /// Removes the <see cref="RuleSet" /> of specified generic parameter.
        /// </summary>
        /// <typeparam name="TRuleSet">
        /// The type of rule set to remove from <see cref="M:Records" />.
        /// </typeparam>
        /// <returns>'True' if the record was successfully removed; otherwise, 'false'.</returns>
        public bool RemoveRecords<TRuleSet>()
            where TRuleSet : RuleSet
        {
            return this.RemoveRecords(typeof(TRuleSet));
        }
        #endregion

        #region Processing

        #region Asynchronous

        #region Specified records

        /// <summary>
        /// Begins to process specified records inside a manager processor
        /// to receive the result of that processing in the specified 
        /// <see cref="ManagerProcessToken" />.
        /// </summary>
        /// <param name="records">Records to process.</param>
        /// <returns>The sender token.</returns>
        public ManagerProcessToken BeginProcessRecords(params ManagerRecord[] records)
        {
            Profile.AssertNotEmpty(records);
            // Returns at once. The caller waits through the token or through EndProcessRecords.
            return this.solveRecords(records, processor => processor.SolveAllAsync());
        }

        /// <summary>
        /// Begins to process all records inside a manager processor
        /// to receive the result of that processing in the specified 
        /// <see cref="ManagerProcessToken" />.
        /// </summary>
        /// <returns>The sender token.</returns>
        public ManagerProcessToken BeginProcessAllRecords()
        {
            return this.BeginProcessRecords(this.Records.ToArray());
        }

        /// <summary>
        /// Having waited until processing has been finished, gets the process
        /// result of sender token.
        /// </summary>
        /// <param name="token">A sender token.</param>
        /// <returns>Result of process finishing.</returns>
        public ManagerProcessResult EndProcessRecords(ManagerProcessToken token)
        {
            return token.WaitForResults();
        }
        #endregion

        #region Current records

        /// <summary>
        /// Processes specified records synchronously using manager processor.
        /// </summary>
        /// <param name="records">Records to process.</param>
        /// <returns>Result of records processing.</returns>
        public ManagerProcessResult ProcessRecords(params ManagerRecord[] records)
        {
            Profile.AssertObject(records);
            // Blocks until every record finishes, including those on other threads. The token is
            // disposed after the result is read.
            using (var token = this.solveRecords(records, processor => processor.SolveOneSyncAndOtherAsync()))
            {
                ManagerProcessResult result = token.WaitForResults();
                return result;
            }
        }

        /// <summary>
        /// Processes all records synchronously using manager processor.
        /// </summary>
        /// <returns>Result of records processing.</returns>
        public ManagerProcessResult ProcessAllRecords()
        {
            return this.ProcessRecords(this.Records.ToArray());
        }
        #endregion

        #endregion

        #endregion

        #region Globals

        /// <summary>
        /// Clears all global variables in inherited <see cref="ShellEnvironment" />
        /// instances of specified records.
        /// </summary>
        /// <param name="records">Records that contain environemnt to clear.</param>
        public void ClearGlobals(params ManagerRecord[] records)
        {
            foreach (var record in records)
            {
                // The inference result is reset along with the globals, so a later result must
                // come from a new run.
                record.Environment.ResourceSystem.ClearGlobalContextes();
                record.InferenceResult = false;
            }
        }

        /// <summary>
        /// Clears all global variables in inherited <see cref="ShellEnvironment" />
        /// instances of all manager records.
        /// </summary>
        public void ClearAllGlobals()
        {
            this.ClearGlobals(this.records.ToArray());
        }

        /// <summary>
        /// Initializes an environment with the general context.
        /// </summary>
        /// <param name="contextId">An identifier of resources context.</param>
        /// <param name="records">Manager records to init environments.</param>
        public void InitializeGlobals(int contextId, params ManagerRecord[] records)
        {
            foreach (var record in records)
            {
                var environment = record.Environment;
                environment.ResourceSystem.InitializeGlobalContext(contextId, environment.VariableTypes);
            }
        }
        #endregion

        #region Dispose

        /// <summary>
        /// Releases all resources used by this <see cref="ShellManager" />.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
        }
        #endregion
        #region Constructors

        /// <summary>
        /// Initializes a new instance of <see cref="ShellManager" />.
        /// </summary>
        public ShellManager()
        {
            this.records = new ManagerRecordCollection();

            #region Factory init

            this.EnvironmentFactory = new EnvironmentFactory();

            this.InferenceUnitFactory = new InferenceUnitFactory(typeof(StandardInferenceUnitCreator));

            // Assigned to the field directly, while the other factories go through their
            // null-checking setters.
            this.managerProcessorFactory = new ManagerProcessorFactory(typeof(DefaultManagerProcessor));
            #endregion
        }
        #endregion
        #endregion
        #endregion
    }
}
