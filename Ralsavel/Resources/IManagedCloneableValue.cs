namespace Ralsavel.Resources
{
	/// <summary>
	/// Определяет интерфейс контрола управляемого значения.
	/// </summary>
	public interface IManagedCloneableValue : IManagedValue
	{
		/// <summary>
		/// Проверяет, поддерживается ли управление клонированием значения.
		/// </summary>
		/// <param name="inFramingProcedure">True означает, что проверка ведётся в процессе обрамления при установке.</param>
		/// <returns>Метод возвращает True, если управление клонированием поддерживается, иначе False.</returns>
		bool CanManageCloning(bool inFramingProcedure);

		/// <summary>
		/// Устанавливает значение объекта, используя или не используя обработку метода Clone интерфейса ICloneable, если он реализован.
		/// </summary>
		/// <param name="value">Устанавливаемое значение.</param>
		/// <param name="useCloning">Использовать метод Clone интерфейса ICloneable, если он реализован.</param>
		void Set(object value, bool useCloning);
	}
}
