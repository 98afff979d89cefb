namespace Ralsavel.Resources
{
	/// <summary>
	/// Представляет метод, который обрабатывает события о ресурсе
	/// </summary>
	public delegate void ResourceEventHandler(object sender, ResourceEventArgs/*!*/ e);
}
