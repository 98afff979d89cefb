using Ralsavel.Shell.Inference;
using System;
using System.Globalization;
using System.Reflection;

namespace Ralsavel.Shell.Manager
{
    /// <summary>
    /// Represents an implementation of <see cref="IInferenceUnitFactory" /> interface.
    /// </summary>
    public class InferenceUnitFactory : IInferenceUnitFactory
    {
        #region Private

        #region Fields

        private ConstructorInfo inferenceUnitConstructor;
        private Type creatorType;
        #endregion

        #endregion

        #region Protected

        #region Methods

        /// <summary>
        /// Performs inference unit preparation before its creation.
        /// </summary>
        /// <param name="inferenceUnit">Inference unit to prepare.</param>
        protected virtual void setupInferenceUnit(IInferenceUnit inferenceUnit)
        {
        }
        #endregion

        #endregion

        #region Public

        #region Properties

        /// <summary>
        /// Gets or sets inference unit type.
        /// </summary>
        public Type CreatorType
        {
            get
            {
                return this.creatorType;
            }
            set
            {
                // The type must have an instance constructor, public or not, that takes a single
                // ShellEnvironment. A null value throws NullReferenceException.
                ConstructorInfo constructor = value.GetConstructor(
                    BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null,
                    new[] { typeof(ShellEnvironment) }, null
                    );

                // The constructor is stored before the null check, so a rejected type leaves the
                // constructor field null while CreatorType keeps the previous type.
                this.inferenceUnitConstructor = constructor;

                if (constructor == null)
                    throw new ArgumentException(
                        string.Format
                        (
                            CultureInfo.CurrentCulture,
                            Resources.InvalidType_RequiredConstructor, "value", value.FullName
                        )
                    );

                this.creatorType = value;
            }
        }
        #endregion

        #region Methods

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="InferenceUnitFactory" /> class.
        /// </summary>
        /// <param name="creatorType">An inference unit creator.</param>
        public InferenceUnitFactory(Type creatorType)
        {
            // The type must be assignable to InferenceUnitCreator. The setter itself does not
            // check this, only this constructor does.
            Profile.AssertTypeAssign<InferenceUnitCreator>(creatorType);
            this.CreatorType = creatorType;
        }
        #endregion
        #region IInferenceUnitFactory

        /// <summary>
        /// Created an inference unit.
        /// </summary>
        /// <param name="environment">An inference unit environment.</param>
        /// <returns>Created inference unit with specified <paramref name="environment" />.</returns>
        public IInferenceUnit CreateInferenceUnit(ShellEnvironment environment)
        {
            IInferenceUnit inferenceUnit =
                (IInferenceUnit)this.inferenceUnitConstructor.Invoke(new[] { environment });
            this.setupInferenceUnit(inferenceUnit);
            return inferenceUnit;
        }
        #endregion

        #endregion

        #endregion
    }
}
