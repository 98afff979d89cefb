namespace Ralsavel.Shell.Console
{
	/// <summary>
	/// Пустое (фиктивное) устройство ввода: ничего не считывает.
	/// </summary>
	public sealed class ConsoleFakeReader : ConsoleReader
	{
		public ConsoleFakeReader() : base()
		{
		}

		protected override string read(string message)
		{
			// Nothing is ever read: the line is absent, as at the end of a stream.
			return null;
		}

		protected override VariableValue readValue(ConsoleOptions options, VariableType variableType, string message, params object[] arg)
		{
			// An empty value of the asked type, that is, an unknown one.
			return new VariableValue(variableType);
		}
	}
}
