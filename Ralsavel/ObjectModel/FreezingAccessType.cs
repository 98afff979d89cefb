using System;

namespace Ralsavel.ObjectModel
{
	/// <summary>
	/// Определяет допустимые типы доступа для замораживаемого объекта.
	/// </summary>
	[Flags]
	public enum FreezingAccessType
	{
		/// <summary>
		/// Объект полностью заблокирован.
		/// </summary>
		None = 0,
		/// <summary>
		/// Возможно только добавление.
		/// </summary>
		Addition = 1,
		/// <summary>
		/// Возможно только удаление.
		/// </summary>
		Removing = 2,
		/// <summary>
		/// Возможны все типы изменения.
		/// </summary>
		Modification = Addition|Removing,
		/// <summary>
		/// Все типы изменения (то же, что <see cref="Modification"/>).
		/// </summary>
		All = Modification,
	}
}
