/*
 * Implements IRobotSensor with a DetectObstacle that returns default(Distance) on every call.
 */
namespace Raise.Hardware
{
    using Ralsavel.ObjectModel;
    using Raise.Measures;

    internal class NullObjectSensor : Singleton<NullObjectSensor>, IRobotSensor
    {
        public Distance DetectObstacle()
        {
            return default(Distance);
        }
    }
}
