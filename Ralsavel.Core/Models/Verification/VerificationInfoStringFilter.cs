using System;
using System.Diagnostics.CodeAnalysis;

namespace Ralsavel.Core.Models.Verification
{
	/// <summary>
	/// Представляет фильтр для <see cref="VerificationInfoItem"/>, исключая вывод определенного текста.
	/// </summary>
	public sealed class VerificationInfoStringFilter : IVerificationFilterItem
	{
		#region Поля.

		/// <summary>
		/// Хранит значение свойства <see cref="ExcludedString"/>.
		/// </summary>
		private readonly string excludedString;

		#endregion

		#region Реализация IVerificationFilterItem.

		/// <summary>
		/// Определяет текст, который следует исключить из вывода.
		/// </summary>
		/// <value>Текст, который следует исключить из вывода.</value>
		public string ExcludedString { get { return excludedString; } }

		/// <summary>
		/// Определяет, удовлетворяет ли <paramref name="item"/> условиям фильтра.
		/// </summary>
		/// <param name="item"><see cref="VerificationInfoItem"/> для проверки удовлетворения условиям фильтра.</param>
		/// <returns>Значение <c>True</c> определяет, что <paramref name="item"/> удовлетворяет условиям фильтра.</returns>
		public bool Filter(VerificationInfoItem item)
		{
			// Null items are always filtered out, whatever the excluded text is.
			if (item == null)
			{
				return false;
			}
			// Compares the whole ToString text with ordinal equality; items whose text only
			// contains the excluded string still pass.
			return item.ToString() != ExcludedString;
		}

		#endregion

		#region Конструкторы.

		/// <summary>
		/// Создает экземпляр <see cref="VerificationInfoStringFilter"/> для сравнения
		/// <see cref="VerificationInfoItem"/> и исключения определенного текста.
		/// </summary>
		/// <param name="excludedString">Текст, который нужно исключить из вывода.</param>
		[SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
		public VerificationInfoStringFilter(string excludedString)
		{
			// Rejected here so the comparison in Filter never runs against a null excluded string.
			if (excludedString == null)
			{
				throw new ArgumentNullException("excludedString");
			}
			this.excludedString = excludedString;
		}

		#endregion
	}
}
