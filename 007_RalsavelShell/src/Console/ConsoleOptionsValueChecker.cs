/*
 * Validates console option values. The only name accepted is Template, and its value must be a
 * non-empty string. Any other option name raises NotSupportedException.
 */
using System;
using Ralsavel.ObjectModel;
using System.Diagnostics.Contracts;

namespace Ralsavel.Shell.Console {
	public sealed class ConsoleOptionsValueChecker : Singleton<ConsoleOptionsValueChecker>, IConsoleOptionsValueChecker {
		static void checkTemplate(string value) {
			if (value.Length == 0)
				throw new ArgumentException(Resources.ConsoleOptions_EmptyTemplateError);
		}
		public object GetCheckedValue(string name, object value) {
			switch (name) {
				case "Template":
					checkTemplate((string)value);
					break;
				default:
					throw new NotSupportedException(Resources.ConsoleOptions_NewOptionValueError(name));
			}
			// A value that passes the check is returned unchanged.
			return value;
		}
	}
}
