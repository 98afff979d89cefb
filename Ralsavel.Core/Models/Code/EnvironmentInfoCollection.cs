using System.Collections.Generic;
using Ralsavel.ObjectModel;

namespace Ralsavel.Core.Models.Code
{
	/// <summary>
	/// Определяет коллекцию <see cref="EnvironmentInfo"/>.
	/// </summary>
	[System.Serializable]
	public sealed class EnvironmentInfoCollection : ObjectKeyedCollection<string, EnvironmentInfo>
	{
		/// <summary>
		/// Создает экземпляр <see cref="EnvironmentInfoCollection"/>.
		/// </summary>
		/// <param name="items">Начальная коллекция для элементов класса.</param>
		public EnvironmentInfoCollection(IEnumerable<EnvironmentInfo> items = null) : base(items) { }

		/// <summary>
		/// В производном классе, извлекает ключ из указанного элемента.
		/// </summary>
		/// <param name="item">Элемент, из которого нужно извлечь ключ.</param>
		/// <returns>
		/// Ключ для указанного элемента.
		/// </returns>
		protected override string GetKeyForItem(EnvironmentInfo item) { return item.Name; }
	}
}
