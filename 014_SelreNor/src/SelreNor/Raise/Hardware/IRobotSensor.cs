namespace SelreNor.Raise.Hardware
{
    using SelreNor.Raise.Measures;

    /// <summary>
    /// Declares an interface that provides access to data receiving from some robot sensor.
    /// Key interface that should provide access to some robot environment in which robot is moving.
    /// </summary>
    public interface IRobotSensor
    {
        /// <summary>
        /// Detects an obstacle.
        /// </summary>
        /// <returns>Returns a detected distance to an obstacle</returns>
        /// <exception cref="RobotHardwareException">Thrown when the sensor throw a failure</exception>
        Distance DetectObstacle();
    }
}
