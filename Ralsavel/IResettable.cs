namespace Ralsavel
{
	/// <summary>
	/// Представляет объект, состояние которого может быть сброшено.
	/// </summary>
	public interface IResettable
	{
		/// <summary>
		/// Сбрасывает состояние объекта.
		/// </summary>
		void Reset();
	}
}
