namespace Raise.Language
{
	/// <summary>
	/// Regular expression patterns shared by the language rules.
	/// </summary>
	internal static class Mvp
	{
		/// <summary>
		/// One or more ASCII letters and nothing else.
		/// </summary>
		internal const string AsciiLettersRegex = @"^[A-Za-z]+$";

		/// <summary>
		/// One or more ASCII letters, digits or underscores and nothing else.
		/// </summary>
		internal const string AsciiLettersDigitsUnderscoreRegex = @"^[A-Za-z0-9_]+$";
	}
}
