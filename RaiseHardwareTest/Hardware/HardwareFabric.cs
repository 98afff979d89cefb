/*
 * Process-wide singleton that creates hardware objects from one registry item. SetHardwareType
 * must be called first and can be called again to switch the item. Each CreateHardware call then
 * asks that item for a new IRobotHardware, and it throws if no item has been set.
 */
using System;
using Raise.Hardware;
using Ralsavel.ObjectModel;
using System.Diagnostics.Contracts;

namespace RaiseHardwareTest.Hardware
{
	public class HardwareFabric : Singleton<HardwareFabric>
	{
		#region Variables
		private RobotHardwareRegistryItem registryItem;
		#endregion

		#region Constructors
		private HardwareFabric()
		{
		}
		#endregion

		#region Public Members
		public void SetHardwareType(RobotHardwareRegistryItem registryItem)
		{
			// Rejecting null here keeps CreateHardware's not-initialized check meaning only that
			// no item has been set yet.
			if (registryItem == null)
				throw new ArgumentNullException("registryItem");

			this.registryItem = registryItem;
		}

		public IRobotHardware CreateHardware()
		{
			if (registryItem == null)
				throw new InvalidOperationException("HardwareFabric was not initialized!");

			// The returned hardware is not cached; every call makes a separate instance.
			IRobotHardware result = registryItem.CreateInstance<IRobotHardware>();

			Contract.Ensures(Contract.Result<IRobotHardware>() != null);

			return result;
		}
		#endregion HardwareFabric
	}
}
