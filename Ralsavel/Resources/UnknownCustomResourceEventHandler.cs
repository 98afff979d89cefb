namespace Ralsavel.Resources
{
	/// <summary>
	/// Представляет метод, который обрабатывает событие UnknownCustomResource.
	/// </summary>
	/// <param name="sender">Объект источник события.</param>
	/// <param name="e">Аргументы события.</param>
	public delegate void UnknownCustomResourceEventHandler(object sender, UnknownCustomResourceEventArgs/*!*/ e);
}
