/*
 * Robot part of a caller-chosen type, backed by the given hardware.
 */
using System.Diagnostics.Contracts;
using Raise.Hardware;

namespace RaiseHardwareTest.Hardware
{
	internal sealed class RobotHand : RobotPart
	{
		#region Constructors
		public RobotHand(RobotPartType type, IRobotHardware hardware) : base(type, hardware)
		{
			Contract.Requires(hardware != null);
		}
		#endregion
	}
}
