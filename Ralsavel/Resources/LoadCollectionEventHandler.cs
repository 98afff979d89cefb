namespace Ralsavel.Resources
{
	/// <summary>
	/// Представляет метод, который обрабатывает события о загрузке коллекции ресурсов.
	/// </summary>
	/// <param name="sender">Объект источник события.</param>
	/// <param name="e">Аргументы события.</param>
	public delegate void LoadCollectionEventHandler(object sender, LoadCollectionEventArgs e);
}
