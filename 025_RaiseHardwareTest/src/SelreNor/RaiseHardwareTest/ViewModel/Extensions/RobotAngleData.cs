using SelreNor.Raise.Hardware;
using SelreNor.Raise.ExceptionHandling;
using SelreNor.Raise.Measures;

namespace SelreNor.RaiseHardwareTest.ViewModel.Extensions
{
    /// <summary>
    /// Stores robot's angle and rotation direction values.
    /// </summary>
    public struct RobotAngleData
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of <see cref="RobotAngleData"/> structure.
        /// </summary>
        /// <param name="angle">Robot's angle measure.</param>
        /// <param name="rotationDirection">Rotation direction.</param>
        public RobotAngleData(Angle angle, RotationDirection rotationDirection)
        {
            // The struct is immutable: both values are fixed here and only read through the
            // properties.
            this.angle = angle;
            this.rotationDirection = rotationDirection;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Returns robot's angle measure.
        /// </summary>
        public Angle Angle
        {
            get { return this.angle; }
        }

        /// <summary>
        /// Returns robot rotation direction.
        /// </summary>
        public RotationDirection RotationDirection
        {
            get { return this.rotationDirection; }
        }

        #endregion

        #region Private fields

        /// <summary>
        /// A default instance of the struct holds the default Angle and the default
        /// RotationDirection value, since both fields are readonly and set only by the constructor.
        /// </summary>
        private readonly Angle angle;
        private readonly RotationDirection rotationDirection;

        #endregion
    }

}
