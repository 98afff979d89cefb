using Ralsavel.ObjectModel;

namespace Ralsavel.Shell.Inference
{
    /// <summary>
    /// Represents a unit of inference.
    /// </summary>
    public abstract class InferenceUnit : IInferenceUnit
    {
        #region Private

        #region Fields

        private readonly ShellEnvironment environment;
        private int contextId;
        private bool isNotFirstLaunch;
        #endregion

        #region Methods

        /// <summary>
        /// The first call only marks the unit as launched. Every later call resets the environment
        /// first, so each run starts from a clean state.
        /// </summary>
        private bool processRestartStep()
        {
            if (this.isNotFirstLaunch)
                this.Environment.Reset();
            else
                this.isNotFirstLaunch = true;

            return this.processInference();
        }
        #endregion

        #endregion

        #region Protected

        #region Methods

        /// <summary>
        /// Solves the current inherited task and gets the value indicating whether all steps are successfully processed.
        /// </summary>
        /// <returns>'True' if all steps are successfully processed; otherwise, 'false'.</returns>
        protected abstract bool processInference();
        #endregion

        #endregion

        #region Public

        #region Properties

        /// <summary>
        /// Gets an engine environment.
        /// </summary>
        public ShellEnvironment Environment { get { return this.environment; } }

        /// <summary>
        /// Gets an identifier of resource context.
        /// </summary>
        public int ContextId { get { return this.contextId; } }
        #endregion

        #region Methods

        /// <summary>
        /// Processes an inference using a rule set with the specific environment.
        /// </summary>
        /// <returns>
        /// 'True' if a rule set with the specified environment successfully processed condition clause;
        /// otherwise, 'false'.
        /// </returns>
        public bool ProcessInference()
        {
            return this.processRestartStep();
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="InferenceUnit" /> class using the specified environment.
        /// </summary>
        /// <param name="environment">Engine environment.</param>
        protected InferenceUnit(ShellEnvironment environment)
        {
            // The environment is required and cannot be changed after construction.
            Profile.AssertObject(environment);
            this.environment = environment;
        }
        #endregion
        #endregion
    }
}
