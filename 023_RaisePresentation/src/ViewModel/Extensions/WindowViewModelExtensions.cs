/*
 * Same message and confirmation extensions for WindowViewModel. Since WindowViewModel derives from
 * ViewModelBase and both classes share a namespace, C# picks these more specific overloads for a
 * WindowViewModel receiver.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Windows;
using Raise.Presentation.Properties;

namespace Raise.Presentation.ViewModel.Extensions
{
    public static class WindowViewModelExtensions
    {
        /// <summary>
        /// Analysis rule CA2000 is suppressed here, so objects this method creates are not flagged
        /// for disposal.
        /// </summary>
        [SuppressMessage("Microsoft.Reliability", "CA2000:Ликвидировать объекты перед потерей области")]
        public static void ShowMessage(this WindowViewModel viewModel, string message, string caption = null,
            bool isErrorDialog = false)
        {
            Contract.Requires<ArgumentNullException>(viewModel != null);
            Contract.Requires<ArgumentException>(MessageHelper.MessageIsValid(message));
        }

        [SuppressMessage("Microsoft.Reliability", "CA2000:Ликвидировать объекты перед потерей области")]
        public static void AskConfirmation(this WindowViewModel viewModel, string message, string caption = null,
            Action okAction = null, bool isErrorDialog = false)
        {
            Contract.Requires<ArgumentNullException>(viewModel != null);
            // Same preconditions as ShowMessage: a non-null view model and a message that passes
            // MessageIsValid.
            Contract.Requires<ArgumentException>(MessageHelper.MessageIsValid(message));
        }
    }
}
