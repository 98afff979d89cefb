/*
 * Keeps a collection of records and runs inference over them; each record wraps an inference unit
 * built over a new environment with one rule set selected. Environments, units and processors come
 * from three swappable factories, and the constructor fills in a default for each factory passed
 * as null. Each run creates a processor over the chosen records, copies the manager's threading
 * mode onto it, and wraps the run in a token; both the begin/end pair and the synchronous call end
 * by waiting on that token and then disposing it. Methods that call CheckDisposed throw once the
 * manager is disposed.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Ralsavel.Shell;
using Ralsavel.Shell.Inference;

namespace Ralsavel.Shell.Manager
{
    public sealed class ShellManager : MarshalByRefObject, IDisposable
    {
        /// <summary>
        /// Disposed together with the manager and then set to null.
        /// </summary>
        private ManagerRecordCollection records = new ManagerRecordCollection(null);

        private IEnvironmentFactory environmentFactory;

        private IInferenceUnitFactory inferenceUnitFactory;

        private IManagerProcessorFactory managerProcessorFactory;

        /// <summary>
        /// Copied onto each processor when a run starts, so changing it affects later runs only,
        /// not runs already started.
        /// </summary>
        public ManagerThreadingMode ThreadingMode { get; set; }

        public IEnvironmentFactory EnvironmentFactory
        {
            get
            {
                return this.environmentFactory;
            }
            set
            {
                if (object.ReferenceEquals(value, null))
                    throw new ArgumentNullException("EnvironmentFactory");
                this.environmentFactory = value;
            }
        }

        /// <summary>
        /// Returns null when a custom factory of another concrete type has been assigned.
        /// </summary>
        public EnvironmentFactory DefaultEnvironmentFactory
        {
            get
            {
                return this.environmentFactory as EnvironmentFactory;
            }
        }

        public IInferenceUnitFactory InferenceUnitFactory
        {
            get
            {
                return this.inferenceUnitFactory;
            }
            set
            {
                if (object.ReferenceEquals(value, null))
                    throw new ArgumentNullException("InferenceUnitFactory");
                this.inferenceUnitFactory = value;
            }
        }

        public InferenceUnitFactory DefaultInferenceUnitFactory
        {
            get
            {
                return this.inferenceUnitFactory as InferenceUnitFactory;
            }
        }

        public IManagerProcessorFactory ManagerProcessorFactory
        {
            get
            {
                return this.managerProcessorFactory;
            }
            set
            {
                if (object.ReferenceEquals(value, null))
                    throw new ArgumentNullException("ManagerProcessorFactory");
                this.managerProcessorFactory = value;
            }
        }

        public ManagerProcessorFactory DefaultManagerProcessorFactory
        {
            get
            {
                return this.managerProcessorFactory as ManagerProcessorFactory;
            }
        }

        public ManagerRecordCollection Records
        {
            get
            {
                return this.records;
            }
        }

        public bool IsDisposed { get; private set; }

        /// <summary>
        /// 初始化 <see cref="ShellManager"/> 类的新实例。
        /// </summary>
        public ShellManager(IEnvironmentFactory environmentFactory = null, IInferenceUnitFactory inferenceUnitFactory = null, IManagerProcessorFactory managerProcessorFactory = null)
        {
            // The default is AutoParallel; each null argument is replaced by the built-in factory,
            // with forward chaining as the default unit type and DefaultManagerProcessor as the
            // default processor type.
            this.ThreadingMode = ManagerThreadingMode.AutoParallel;
            this.environmentFactory = environmentFactory ?? new EnvironmentFactory();
            this.inferenceUnitFactory = inferenceUnitFactory ?? new InferenceUnitFactory(typeof(Inference.ForwardChainingUnit));
            this.managerProcessorFactory = managerProcessorFactory ?? new ManagerProcessorFactory(typeof(DefaultManagerProcessor));
        }

        /// <summary>
        /// Clearing the field makes a repeated Dispose skip the collection instead of disposing it
        /// twice; with disposing false the object is only marked disposed.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (disposing && !object.ReferenceEquals(this.records, null))
            {
                this.records.Dispose();
                this.records = null;
            }
            this.IsDisposed = true;
        }

        private void CheckDisposed()
        {
            if (this.IsDisposed)
                throw new ObjectDisposedException("ShellManager");
        }

        /// <summary>
        /// The token owns ownership until the action succeeds: if solveAction throws, token is
        /// still set and the finally block disposes it before the exception propagates; on success
        /// it is cleared and handed to the caller, who must dispose it. The token records the
        /// processor's info before the action runs.
        /// </summary>
        private ManagerProcessToken solveRecords(IEnumerable<ManagerRecord> records, Action<ManagerProcessor> solveAction)
        {
            var processor = this.ManagerProcessorFactory.CreateManagerProcessor(records);
            processor.ThreadingMode = this.ThreadingMode;
            ManagerProcessToken result = null;
            ManagerProcessToken token = null;
            try
            {
                token = new ManagerProcessToken(records, processor.GetInfo());
                solveAction(processor);
                result = token;
                token = null;
            }
            finally
            {
                if (!object.ReferenceEquals(token, null))
                    token.Dispose();
            }
            return result;
        }

        /// <summary>
        /// Two guarded stages: if rule-set selection or unit creation throws, the half-built
        /// environment is disposed; if adding to the collection throws, the new record is disposed
        /// instead of leaking.
        /// </summary>
        public ManagerRecord AddRecord(Type ruleSetType, System.Threading.ThreadPriority threadPriority = System.Threading.ThreadPriority.Normal)
        {
            this.CheckDisposed();

            ShellEnvironment environment = null;
            ManagerRecord record;
            try
            {
                environment = this.EnvironmentFactory.CreateEnvironment();
                environment.SelectRuleSet(ruleSetType);
                var unit = this.InferenceUnitFactory.CreateInferenceUnit(environment);
                record = new ManagerRecord(unit, threadPriority);
                // From here the environment is no longer disposed by this method's finally block.
                environment = null;
            }
            finally
            {
                if (environment != null)
                    environment.Dispose();
            }

            ManagerRecord result = null;
            try
            {
                this.Records.Add(record);
                result = record;
                // Clearing the local keeps the finally block from disposing a record that now sits
                // in the collection.
                record = null;
            }
            finally
            {
                if (record != null)
                    record.Dispose();
            }

            return result;
        }

        public ManagerRecord AddRecord<TRuleSet>(System.Threading.ThreadPriority threadPriority = System.Threading.ThreadPriority.Normal) where TRuleSet : RuleSet
        {
            return this.AddRecord(typeof (TRuleSet), threadPriority);
        }

        public bool RemoveRecords(Type ruleSetType)
        {
            this.CheckDisposed();
            if (object.ReferenceEquals(ruleSetType, null))
                throw new ArgumentNullException("ruleSetType");

            // The type must match exactly, so records whose rule set is a subclass of ruleSetType
            // are kept, and records with no rule set are skipped; the query is copied to an array
            // so the collection is not changed while it is being enumerated.
            ManagerRecord[] toRemove = (from record in this.Records
                                        let rs = record.Environment.RuleSet
                                        where !object.ReferenceEquals(rs, null) && rs.GetType() == ruleSetType
                                        select record).ToArray();

            bool result = false;
            // The |= keeps the loop removing every match; the result is false when nothing matched
            // or no removal succeeded.
            foreach (var r in toRemove)
                result |= this.Records.Remove(r);
            return result;
        }

        public bool RemoveRecords<TRuleSet>() where TRuleSet : RuleSet
        {
            return this.RemoveRecords(typeof (TRuleSet));
        }

        public ManagerProcessToken BeginProcessRecords(params ManagerRecord[] records)
        {
            this.CheckDisposed();
            // Every record is solved asynchronously; the returned token must be passed to
            // EndProcessRecords to get results and release it.
            return this.solveRecords(records, processor => processor.SolveAllAsync());
        }

        public ManagerProcessToken BeginProcessAllRecords()
        {
            // Works on a snapshot, so records added after this call are not part of the run.
            return this.BeginProcessRecords(this.Records.ToArray());
        }

        public ManagerProcessResult EndProcessRecords(ManagerProcessToken token)
        {
            this.CheckDisposed();
            if (object.ReferenceEquals(token, null))
                throw new ArgumentNullException("token");

            // The token is disposed even when waiting throws, so it cannot be passed in a second
            // time.
            try
            {
                return token.WaitForResults();
            }
            finally
            {
                token.Dispose();
            }
        }

        public ManagerProcessResult ProcessRecords(params ManagerRecord[] records)
        {
            this.CheckDisposed();
            ManagerProcessResult result;
            // One record is solved on the calling thread and the rest asynchronously; the using
            // block disposes the token once the results are in.
            using (var token = this.solveRecords(records, processor => processor.SolveOneSyncAndOtherAsync()))
                result = token.WaitForResults();
            return result;
        }

        public ManagerProcessResult ProcessAllRecords()
        {
            return this.ProcessRecords(this.Records.ToArray());
        }

        /// <summary>
        /// An empty array does nothing; a null array throws before any record is touched.
        /// </summary>
        public void ClearGlobals(params ManagerRecord[] records)
        {
            this.CheckDisposed();
            if (object.ReferenceEquals(records, null))
                throw new ArgumentNullException("records");

            foreach (var record in records)
                record.ClearGlobals();
        }

        public void ClearAllGlobals()
        {
            this.ClearGlobals(this.Records.ToArray());
        }

        /// <summary>
        /// The same contextId is passed to every listed record, in array order.
        /// </summary>
        public void InitializeGlobals(int contextId, params ManagerRecord[] records)
        {
            this.CheckDisposed();
            if (object.ReferenceEquals(records, null))
                throw new ArgumentNullException("records");

            foreach (var record in records)
                record.InitializeGlobals(contextId);
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
