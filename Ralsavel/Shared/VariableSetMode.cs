namespace Ralsavel.Shared
{
	/// <summary>
	/// Определяет режим присвоения переменных.
	/// </summary>
	public enum VariableSetMode
	{
		/// <summary>
		/// По умолчанию, присвоит новое значение.
		/// </summary>
		Default,
		/// <summary>
		/// Присваивает новое значение сразу без учёта существующих.
		/// </summary>
		Set,
		/// <summary>
		/// Добавляет к существующим новое значение.
		/// </summary>
		Include
	}
}
