/*
 * Describes robot hardware: a name and description, an engine and a sensor, setup, and connection.
 */
using Raise.Measures;

namespace Raise.Hardware
{
	public interface IRobotHardware
	{
		string Name { get; }

		string Description { get; }

		IRobotEngine Engine { get; }

		IRobotSensor Sensor { get; }

		void Initialize(IRobotHardwareOptions options);

		void Connect();

		void Disconnect();
	}
}
