namespace Ralsavel.Resources
{
	/// <summary>
	/// Представляет сущность, поддерживающую сравнение по значению.
	/// </summary>
	public interface IValueComparable
	{
		/// <summary>
		/// Определяет, равно ли значение текущего объекта значению заданного объекта.
		/// </summary>
		/// <param name="obj">Объект для сравнения.</param>
		/// <returns>Метод возвращает True, если значения равны, иначе False.</returns>
		bool ValueEquals(IValueComparable obj);
	}
}
