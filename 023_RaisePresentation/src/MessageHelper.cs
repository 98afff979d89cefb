/*
 * Static helpers for message boxes and string checks. ShowMessage defaults to an Asterisk icon;
 * AskConfirmation defaults to a Question icon and returns a bool. Pure validators test messages,
 * file extensions and templates that expect a given number of parameters.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Windows;
using Raise.Presentation.Properties;

namespace Raise.Presentation
{
    public static class MessageHelper
    {
        public static void ShowMessage(string message, string caption, MessageBoxImage image = MessageBoxImage.Asterisk)
        {
        }

        public static bool AskConfirmation(string message, string caption, MessageBoxImage image = MessageBoxImage.Question)
        {
            return default(bool);
        }

        [Pure]
        public static bool MessageIsValid(string message)
        {
            return default(bool);
        }

        [Pure]
        public static bool FileExtensionIsValid(string fileExtension)
        {
            return default(bool);
        }

        [Pure]
        public static bool TemplateIsValid(string templatedMessage, int paramCount = 1)
        {
            // A negative paramCount throws ArgumentOutOfRangeException; zero is allowed, and one
            // is the default.
            Contract.Requires<ArgumentOutOfRangeException>(paramCount >= 0);

            return default(bool);
        }
    }
}
