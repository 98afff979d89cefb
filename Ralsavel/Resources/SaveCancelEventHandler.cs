namespace Ralsavel.Resources
{
	/// <summary>
	/// Представляет метод, который обрабатывает события отмены о сохранении ресурса и ресурса из коллекции ресурсов.
	/// </summary>
	/// <param name="sender">Объект источник события.</param>
	/// <param name="e">Аргументы отмены события.</param>
	public delegate void SaveCancelEventHandler(object sender, SaveCancelEventArgs e);
}
