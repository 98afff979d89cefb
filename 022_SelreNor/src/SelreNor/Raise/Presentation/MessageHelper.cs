/*
 * Wraps WPF message boxes for one-button notices and Yes/No questions, and supplies string checks
 * for messages, file extensions and format templates. The extension and template checks reuse the
 * message check.
 */
using System;
using System.Windows;
using SelreNor.Raise.Presentation.Properties;
using System.Linq;

namespace SelreNor.Raise.Presentation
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
            return (result == MessageBoxResult.Yes);
        }

        public static bool MessageIsValid(string message)
        {
            return !(string.IsNullOrWhiteSpace(message));
        }

        public static bool FileExtensionIsValid(string fileExtension)
        {
            return MessageIsValid(fileExtension);
        }

        public static bool TemplateIsValid(string templatedMessage, int paramCount = 1)
        {
            if( paramCount < 0)
                throw new ArgumentOutOfRangeException("paramCount", paramCount, Resources.Exception_NonNegativeArgument);

            // Looks for the start of each placeholder from "{0" up to "{paramCount-1". With
            // paramCount 2, "Go {0} to {1}" passes and "Go {1}" fails because it lacks "{0". A
            // paramCount of 0 leaves only the non-whitespace check.
            return
                MessageIsValid(templatedMessage) &&
                Enumerable.Range(0, paramCount).All(i =>
                {
                    string param = "{" + i;
                    return templatedMessage.Contains(param);
                })
                ;
        }
    }
}
