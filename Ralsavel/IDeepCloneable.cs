using System;

namespace Ralsavel
{
	/// <summary>
	/// Представляет собой метод клонирования, необходимый для реализации глубокого клонирования объекта.
	/// </summary>
	public interface IDeepCloneable : ICloneable
	{
		/// <summary>
		/// Создаёт новый объект, являющийся копией текущего экземпляра с клонированием вложенных объектов.
		/// </summary>
		/// <returns>Метод возвращает новый объект, являющийся копией этого экземпляра.</returns>
		object DeepClone();
	}
}
