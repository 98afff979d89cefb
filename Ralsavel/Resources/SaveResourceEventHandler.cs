namespace Ralsavel.Resources
{
	/// <summary>
	/// Представляет метод, который обрабатывает события о сохранении ресурса из коллекции ресурсов.
	/// </summary>
	/// <param name="sender">Объект источник события.</param>
	/// <param name="e">Аргументы события.</param>
	public delegate void SaveResourceEventHandler(object sender, SaveResourceEventArgs e);
}
