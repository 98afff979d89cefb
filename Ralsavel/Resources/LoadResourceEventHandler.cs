namespace Ralsavel.Resources
{
	/// <summary>
	/// Представляет метод, который обрабатывает события загрузке ресурса из коллекции ресурсов.
	/// </summary>
	/// <param name="sender">Объект источник события.</param>
	/// <param name="e">Аргументы события.</param>
	public delegate void LoadResourceEventHandler(object sender, LoadResourceEventArgs/*!*/ e);
}
