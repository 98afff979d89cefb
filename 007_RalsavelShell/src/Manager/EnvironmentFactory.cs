using Ralsavel.Resources;

namespace Ralsavel.Shell.Manager
{
    /// <summary>
    /// Represents a factory, that provides contract for <see cref="ShellEnvironment" /> environments.
    /// </summary>
    public class EnvironmentFactory : IEnvironmentFactory
    {
        #region Protected

        #region Methods

        /// <summary>
        /// Performs environment preparation before its creation.
        /// </summary>
        /// <param name="environment">Environment to prepare.</param>
        protected virtual void setupEnvironment(ShellEnvironment environment)
        {
        }
        #endregion

        #endregion

        #region Private

        #region Fields

        /// <summary>
        /// Written only through the property, so every stored value passes the provider check.
        /// </summary>
        private ConfidenceFactor fullPrecisionFactor;
        #endregion

        #endregion

        #region Public

        #region Properties

        /// <summary>
        /// Gets or sets an console providing low-level access to the standard input,
        /// output, and error streams.
        /// </summary>
        public Console.IConsole Console { get; set; }

        /// <summary>
        /// Gets or sets a variable type collection.
        /// </summary>
        public VariableTypeCollection VariableTypes { get; set; }

        /// <summary>
        /// Gets or sets a resource system.
        /// </summary>
        public ResourceSystem ResourceSystem { get; set; }

        /// <summary>
        /// Gets or sets the value of full precision.
        /// </summary>
        public ConfidenceFactor FullPrecisionFactor
        {
            get
            {
                return this.fullPrecisionFactor;
            }
            set
            {
                // Validates the factor before storing it. When the check throws, the previous
                // value is kept.
                VariableCustomValue.CheckConfidenceFactorProvider(value);
                this.fullPrecisionFactor = value;
            }
        }

        /// <summary>
        /// Gets or sets a variable history mode.
        /// </summary>
        public Shared.HistoryMode HistoryMode { get; set; }

        #endregion

        #region Methods

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="EnvironmentFactory" /> class.
        /// </summary>
        public EnvironmentFactory()
        {
            // Set through the property so that the default value is checked as well.
            this.FullPrecisionFactor = ConfidenceFactor.FullPrecision;
        }

        #endregion
        #region IEnvironmentFactory

        /// <summary>
        /// Creates an environment.
        /// </summary>
        /// <returns>Created environment.</returns>
        public ShellEnvironment CreateEnvironment()
        {
            ShellEnvironment environment = new ShellEnvironment(
                this.Console, this.VariableTypes, this.ResourceSystem,
                this.FullPrecisionFactor, this.HistoryMode);

            // The hook runs after construction, so overrides get a fully built environment.
            this.setupEnvironment(environment);
            return environment;
        }
        #endregion

        #endregion

        #endregion
    }
}
