namespace Ralsavel.Resources
{
	/// <summary>
	/// Представляет метод, который обрабатывает события о загрузке ресурса или ресурса из коллекции.
	/// </summary>
	/// <param name="sender">Объект источник события.</param>
	/// <param name="e">Аргументы события.</param>
	public delegate void LoadEventHandler(object sender, LoadEventArgs e);
}
