namespace Ralsavel.Resources
{
	/// <summary>
	/// Представляет метод, который обрабатывает события отмены о загрузке ресурса или ресурса из коллекции.
	/// </summary>
	/// <param name="sender">Объект источник события.</param>
	/// <param name="e">Аргументы отмены события.</param>
	public delegate void LoadCancelEventHandler(object sender, LoadCancelEventArgs e);
}
