using Raise.Measures;

namespace Raise.Hardware
{
	/// <summary>
	/// Returns the measured distance to the nearest obstacle.
	/// </summary>
	public interface IRobotSensor
	{
		Distance DetectObstacle();
	}
}
