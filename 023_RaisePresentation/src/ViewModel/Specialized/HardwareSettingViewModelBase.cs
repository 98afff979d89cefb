using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using Ralsavel.ObjectModel;
using Raise.Hardware;
using Raise.Presentation.Localization;

namespace Raise.Presentation.ViewModel.Specialized {
    /// <summary>
    /// <para>Implements common functionality for a view model specific for usage with <see cref="IRobotHardware{TConfiguration}">hardware implementations</see> localized using <see cref="LocalizationManager"/>.</para>
    /// </summary>
    public abstract class HardwareSettingViewModelBase : ViewModelBase, IHardwareSettingViewModel, ILocalizable {
        private const string propName = "Name";
        private const string propDescription = "Description";

        private readonly RobotHardwareRegistryItem registryItem;
        private readonly Func<string> getName;
        private readonly Func<string> getDescription;

        private string name;
        private string description;

        /// <summary>
        /// Initializes a new instance of this class declaring specifed <see cref="IRobotHardware{TConfiguration}">hardware implementation</see> using <see cref="RobotHardwareRegistryItem"/>.
        /// </summary>
        /// <param name="key">Key within registry indicating a hardware <see cref="IRobotHardware{TConfiguration}">implementation</see> that the instance is about to declare.</param>
        protected HardwareSettingViewModelBase(RegistryKey key) {}

        /// <summary>
        /// Initializes a new instance of this class declaring specifed <see cref="IRobotHardware{TConfiguration}">hardware implementation</see> using specified delegates.
        /// </summary>
        /// <param name="getName">Delegate for a method that gets a name of a <see cref="IRobotHardware{TConfiguration}">hardware implementation</see>.</param>
        /// <param name="getDescription">Delegate for a method that gets a description of a <see cref="IRobotHardware{TConfiguration}">hardware implementation</see>.</param>
        protected HardwareSettingViewModelBase(Func<string> getName, Func<string> getDescription) {
            // Both delegates are needed, because without a registry item they are the only source
            // of the name and description.
            Contract.Requires<ArgumentNullException>(getName != null);
            Contract.Requires<ArgumentNullException>(getDescription != null);
        }

        [ContractInvariantMethod]
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "Required for code contracts.")]
        private void ObjectInvariant() {
            // At least one source must always exist: a registry item, or both delegates.
            Contract.Invariant(this.registryItem != null
                || (this.getName != null && this.getDescription != null));
        }

        private void setupLocalizedNameAndDescription() {}

        protected abstract void SetAsDefaultHardwareImplementation(RobotHardwareRegistryItem registryItem);

        #region Implementation of IHardwareSettingViewModel

        /// <summary>
        /// <para>Returns a name of a specifed <see cref="IRobotHardware{TConfiguration}">hardware implementation</see> defined by current <see cref="LocalizationManager.Current">culture</see>.</para>
        /// </summary>
        /// <value>The name of a specifed <see cref="IRobotHardware{TConfiguration}">hardware implementation</see> defined by current <see cref="LocalizationManager.Current">culture</see>.</value>
        public string Name {
            get {
                string result = this.name;
                return result;
            }
        }

        /// <summary>
        /// <para>Returns a description of a specifed <see cref="IRobotHardware{TConfiguration}">hardware implementation</see> defined by current <see cref="LocalizationManager.Current">culture</see>.</para>
        /// </summary>
        /// <value>A description of a specifed <see cref="IRobotHardware{TConfiguration}">hardware implementation</see> defined by current <see cref="LocalizationManager.Current">culture</see></value>
        public string Description {
            get {
                string result = this.description;
                return result;
            }
        }

        /// <summary>
        /// <para>Returns a <see cref="RegistryKey"/> specifying a full access path to a specifed <see cref="IRobotHardware{TConfiguration}">hardware implementation</see> in <see cref="RobotHardwareRegistry"/>.</para>
        /// </summary>
        /// <value>A <see cref="RegistryKey"/> specifying a full access path to a specifed <see cref="IRobotHardware{TConfiguration}">hardware implementation</see> in <see cref="RobotHardwareRegistry"/>.</value>
        public RegistryKey Key {
            get {
                // registryItem may be null when the delegates were supplied instead; no key exists then.
                RegistryKey result = this.registryItem != null ? this.registryItem.Key : default(RegistryKey);
                return result;
            }
        }

        #endregion

        #region Implementation of ILocalizable

        /// <summary>
        /// Occurs after updating localization <see cref="LocalizationManager"/> and is used by our framework bindings to update views.
        /// </summary>
        public void UpdateLocalization() {
        }

        #endregion

        /// <summary>
        /// Sets this instance of a hardware view model as default, automatically detecting whether <see cref="IRobotHardware{TConfiguration}">hardware class</see> is static.
        /// </summary>
        public void SetAsDefaultHardware() {}
    }
}
