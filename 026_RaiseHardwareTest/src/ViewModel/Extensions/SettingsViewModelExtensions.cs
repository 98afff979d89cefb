/*
 * Declares factory delegate types for a SettingsViewModel: one builds a SettingViewModel input
 * control given a minimum label width, the other builds a CommandViewModel. It also exposes
 * read-only collections of such factories.
 */
using System.Diagnostics.CodeAnalysis;
using System.Collections.ObjectModel;
using Raise.Hardware;
using Raise.Presentation;
using Raise.Presentation.ViewModel;
using Raise.Presentation.ViewModel.Specialized;

namespace RaiseHardwareTest.ViewModel.Extensions
{
    /// <summary>
    /// Defines extension methods and things for the class
    /// <see cref="Raise.Presentation.ViewModel.Specialized.SettingsViewModel"/>.
    /// </summary>
    internal static class SettingsViewModelExtensions
    {
		#region Public Delegates

        public delegate SettingViewModel CreateControlFunc(SettingsViewModel viewModel, int labelMinWidth);
        public delegate CommandViewModel CreateCommandFunc(SettingsViewModel viewModel);

		#endregion

		#region Public Constants, Variables, Properties

        /// <summary>
        /// Being ReadOnlyCollection, these lists let callers enumerate the factories but not add or
        /// remove any.
        /// </summary>
        public static readonly ReadOnlyCollection<CreateControlFunc> CreateInputControlFunctions;
        public static readonly ReadOnlyCollection<CreateCommandFunc> CreateCommandFunctions;

		#endregion
	}
}
