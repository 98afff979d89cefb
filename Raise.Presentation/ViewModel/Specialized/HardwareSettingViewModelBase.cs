/*
 * A base view model for one hardware choice in settings, built either from a registry entry or
 * from two delegates that supply the name and description. With a registry entry, it creates a
 * hardware instance and takes that instance's name and description, falling back to the registry
 * item's own text when either is empty. Without one, it calls the delegates. UpdateLocalization
 * recomputes both values and raises their change notifications. SetAsDefaultHardware passes the
 * registry item to a subclass and does nothing for delegate-based items.
 */
using System;
using Ralsavel.ObjectModel;
using Raise.Hardware;
using Raise.Presentation.Localization;

namespace Raise.Presentation.ViewModel.Specialized
{
	public abstract class HardwareSettingViewModelBase
		: ViewModelBase, IHardwareSettingViewModel, ILocalizable
	{
		private const string propName = "Name";
		private const string propDescription = "Description";



		private readonly RobotHardwareRegistryItem registryItem;
		private readonly Func<string> getName;
		private readonly Func<string> getDescription;

		private string name;
		private string description;



		protected abstract void SetAsDefaultHardwareImplementation(RobotHardwareRegistryItem registryItem);

		protected HardwareSettingViewModelBase(RegistryKey key)
		{
			this.registryItem = RaiseRegistry.Hardware[key];

			// Runs during construction, after registryItem is assigned, so the registry branch is
			// chosen.
			setupLocalizedNameAndDescription();
		}

		protected HardwareSettingViewModelBase(Func<string> getName, Func<string> getDescription)
		{
			#region Contracts

			if (getName == null)
				throw new ArgumentNullException("getName");
			if (getDescription == null)
				throw new ArgumentNullException("getDescription");

			#endregion

			this.getName = getName;
			this.getDescription = getDescription;

			// In this constructor registryItem stays null, so setup takes the delegate branch.
			setupLocalizedNameAndDescription();
		}



		private void setupLocalizedNameAndDescription()
		{
			if (this.registryItem != null)
			{
				// Внутреннее или плагинное оборудование локализовано не здесь

				var hw = this.registryItem.CreateInstance<IRobotHardware>();

				var name = hw.Name;
				this.name = String.IsNullOrEmpty(name) ?
					this.registryItem.Name : name;

				var dsc = hw.Description;
				this.description = String.IsNullOrEmpty(dsc) ?
					this.registryItem.Description : dsc;
			}

			else
			{
				// Попадают только наши внутренние режимы

				this.name = this.getName();
				this.description = this.getDescription();
			}
		}



		public string Name
		{
			get
			{
				return this.name;
			}
		}

		public string Description
		{
			get
			{
				return this.description;
			}
		}



		public RegistryKey Key
		{
			get
			{
				// Delegate-based items have no registry entry and report default(RegistryKey).
				return this.registryItem == null ? default(RegistryKey) : this.registryItem.Key;
			}
		}



		public void UpdateLocalization()
		{
			setupLocalizedNameAndDescription();

			// Notification follows recomputation, so bound views read the new text.
			OnPropertyChanged(propName);
			OnPropertyChanged(propDescription);
		}

		public void SetAsDefaultHardware()
		{
			if (this.registryItem != null)
				this.SetAsDefaultHardwareImplementation(this.registryItem);
		}
	}
}
