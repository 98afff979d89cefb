namespace Ralsavel.Resources
{
	/// <summary>
	/// Определяет режим клонирования произвольного значения.
	/// </summary>
	public enum CustomCloningMode
	{
		/// <summary>
		/// По умолчанию, значение будет клонироваться при присваивании.
		/// </summary>
		Default,
		/// <summary>
		/// Клонирует, если возможно значение если необходимо.
		/// </summary>
		CloneIfPossible,
		/// <summary>
		/// Не клонирует значение в любом случае.
		/// </summary>
		NeverClone
	}
}
