/*
 * Static helpers for modal WPF message boxes and for string checks. A message or file extension is
 * valid when it has at least one non-whitespace character. A template must also contain the
 * opening of each indexed placeholder from 0 up to paramCount minus one.
 */
using System;
using System.Windows;
using Raise.Presentation.Properties;
using System.Diagnostics.Contracts;

namespace Raise.Presentation
{
    public static class MessageHelper
    {
        public static void ShowMessage(string message, string caption, MessageBoxImage image = MessageBoxImage.Asterisk)
        {
            MessageBox.Show(message, caption, MessageBoxButton.OK, image);
        }

        public static bool AskConfirmation(string message, string caption, MessageBoxImage image = MessageBoxImage.Question)
        {
            MessageBoxResult result = MessageBox.Show(message, caption, MessageBoxButton.YesNo, image);
            // Only the Yes button gives true; any other result gives false.
            return result == MessageBoxResult.Yes;
        }

        [Pure]
        public static bool MessageIsValid(string message)
        {
            return !String.IsNullOrWhiteSpace(message);
        }

        [Pure]
        public static bool FileExtensionIsValid(string fileExtension)
        {
            return MessageIsValid(fileExtension);
        }

        [Pure]
        public static bool TemplateIsValid(string templatedMessage, int paramCount = 1)
        {
            // A paramCount of 0 is allowed and leaves only the non-whitespace check.
            if (paramCount < 0)
                throw new ArgumentOutOfRangeException("paramCount", paramCount, Resources.Exception_NonNegativeArgument);

            if (!MessageIsValid(templatedMessage))
                return false;

            for (int i = 0; i < paramCount; i++)
            {
                // Only the prefix "{i" is searched for. With paramCount 2, "{0} of {1:N}" passes,
                // while "{1}" alone fails because "{0" is absent. A "{10}" placeholder also
                // satisfies i = 1.
                string placeholder = "{" + i;
                if (!templatedMessage.Contains(placeholder))
                    return false;
            }

            return true;
        }
    }
}
