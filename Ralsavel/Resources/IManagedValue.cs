namespace Ralsavel.Resources
{
	/// <summary>
	/// Представляет объект для управления значением.
	/// </summary>
	public interface IManagedValue
	{
		/// <summary>
		/// Получает значение объекта.
		/// </summary>
		object Get();

		/// <summary>
		/// Устанавливает значение объекта.
		/// </summary>
		void Set(object value);
	}
}
