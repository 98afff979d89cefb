/*
 * Exposes a single sensor query that reports obstacle detection as a Distance.
 */
namespace Raise.Hardware
{
    using Raise.Measures;

    public interface IRobotSensor
    {
        Distance DetectObstacle();
    }
}
