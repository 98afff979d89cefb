/*
 * Provides a process-wide instance through Singleton<HardwareFabric> that accepts a hardware
 * registry item.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Threading;
using System.Diagnostics.Contracts;
using Raise.Hardware;
using RaiseHardwareTest.Extensions;
using Ralsavel.ObjectModel;
using Raise.Presentation.ViewModel.Specialized;
using Raise.Hardware.Contracts;

namespace RaiseHardwareTest.Hardware
{
	public class HardwareFabric : Singleton<HardwareFabric>
	{
		#region Private Constants and Variables

		private RobotHardwareRegistryItem registryItem;

		#endregion

		#region Public Methods

		public void SetHardwareType(RobotHardwareRegistryItem registryItem)
		{
			// When contract checking is active, a null registryItem throws ArgumentNullException.
			Contract.Requires<ArgumentNullException>(registryItem != null);
		}
		#endregion
	}
}
