using Ralsavel.Shell.Properties;
using Ralsavel.Shell.Rules;
using Ralsavel.Shell.Rules.Operators;
using Ralsavel.ObjectModel;

namespace Ralsavel.Shell
{
	/// <summary>
	/// Определяет коллекцию связей с переменными.
	/// </summary>
	public sealed class VariableLinkCollection : ObjectCollection<string>
	{
		/// <summary>
		/// Выполняет проверку на корректность содержащихся в коллекции идентификаторов.
		/// </summary>
		/// <param name="environment">Экземпляр среды, в которой проходит проверка.</param>
		internal void Check(ShellEnvironment environment)
		{

		}
	}
}
