namespace Ralsavel.Resources
{
	/// <summary>
	/// Представляет метод, который обрабатывает события отмены о загрузке объекта из коллекции ресурс.
	/// </summary>
	/// <param name="sender">Объект источник события.</param>
	/// <param name="e">Аргументы отмены события.</param>
	public delegate void LoadObjectCancelEventHandler(object sender, LoadObjectCancelEventArgs e);
}
