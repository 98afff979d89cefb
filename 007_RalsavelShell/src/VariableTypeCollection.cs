using Ralsavel.Shell.Properties;
using System.Diagnostics.Contracts;
using Ralsavel.ObjectModel;

namespace Ralsavel.Shell
{
	/// <summary>
	/// Описывает коллекцию типов переменных.
	/// </summary>
	public sealed class VariableTypeCollection : ObjectKeyedCollection<string, VariableType>
	{
		/// <summary>
		/// Извлекает ключ для указанного элемента.
		/// </summary>
		/// <param name="item">Элемент, для которого требуется извлечь ключ.</param>
		/// <returns>Ключ для указанного элемента.</returns>
		protected override string GetKeyForItem(VariableType item)
		{
			return null;
		}

		/// <summary>
		/// Возвращает обертку только для чтения для данного экземпляра.
		/// </summary>
		/// <returns>Обертка только для чтения для данного экземпляра.</returns>
		public VariableTypeCollection AsReadOnly()
		{
			return null;
		}

		/// <summary>
		/// Создает коллекцию типов со всеми типами, определенными по умолчанию.
		/// </summary>
		/// <returns>Новую коллекцию, содержащую все типы, определенные по умолчанию.</returns>
		public static VariableTypeCollection CreateDefaultTypeCollection()
		{
			return null;
		}
	}
}
