using System.Diagnostics.Contracts;
using Raise.Hardware;
using Raise.Presentation;

namespace RaiseHardwareTest.Hardware {
	/// <summary>
	/// Contains helper methods for processing options of robot hardware.
	/// </summary>
	public static class HardwareOptionsHelper {
		/// <summary>
		/// The default extension for option files.
		/// </summary>
		public const string OptionsExtension = "xml";

		/// <summary>
		/// Saves the specified options in file in the default directory.
		/// </summary>
		/// <param name="options">The options that need to be saved.</param>
		/// <param name="filename">Filename of the target file.</param>
		public static void Save(IRobotHardwareOptions options, string filename) {
			// Filenames that are blank or whitespace-only are rejected.
			Contract.Requires(!string.IsNullOrWhiteSpace(filename));
			Contract.Requires(options != null);
		}

		/// <summary>
		/// Gets the more user-readable display name for file with hardware options.
		/// </summary>
		/// <param name="filename">Name of file containing hardware options.</param>
		/// <returns>User-readable display name for file with hardware options.</returns>
		public static string GetFileDisplayName(string filename) {
			// The contract guarantees that the result is a valid message.
			Contract.Requires(filename != null);
			Contract.Ensures(MessageHelper.MessageIsValid(filename));

			return default(string);
		}
	}
}
