/*
 * Robot part whose type is always Gripper, backed by the given hardware.
 */
using System.Diagnostics.Contracts;
using Raise.Hardware;

namespace RaiseHardwareTest.Hardware
{
	internal sealed class RobotGripper : RobotPart
	{
		#region Constructors
		public RobotGripper(IRobotHardware hardware) : base(RobotPartType.Gripper, hardware)
		{
			Contract.Requires(hardware != null);
		}
		#endregion
	}
}
