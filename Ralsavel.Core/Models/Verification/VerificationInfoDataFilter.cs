using System;

namespace Ralsavel.Core.Models.Verification
{
	/// <summary>
	/// Фильтр, исключающий элементы верификации, равные указанным данным.
	/// </summary>
	public sealed class VerificationInfoDataFilter : IVerificationFilterItem
	{
		private readonly VerificationInfoItemData excludedData;

		/// <summary>
		/// Исключаемые данные.
		/// </summary>
		public VerificationInfoItemData ExcludedData
		{
			get
			{
				return excludedData;
			}
		}

		/// <summary>
		/// Инициализирует новый экземпляр класса <see cref="VerificationInfoDataFilter"/>.
		/// </summary>
		/// <param name="excludedData">Исключаемые данные.</param>
		/// <exception cref="ArgumentNullException"><paramref name="excludedData"/> имеет значение <see langword="null"/>.</exception>
		public VerificationInfoDataFilter(VerificationInfoItemData excludedData)
		{
			// A null excluded value is refused so that Filter always has something to compare
			// against.
			if (excludedData == null)
				throw new ArgumentNullException("excludedData");

			this.excludedData = excludedData;
		}

		/// <summary>
		/// Определяет, проходит ли элемент фильтр.
		/// </summary>
		/// <param name="item">Проверяемый элемент.</param>
		/// <returns><see langword="true"/>, если элемент задан и не равен <see cref="ExcludedData"/>.</returns>
		public bool Filter(VerificationInfoItem item)
		{
			// A null item is dropped by the filter instead of passing it.
			if (item == null)
				return false;

			// Equality is decided by the item's Equals against the data object, so the outcome
			// depends on how VerificationInfoItem compares itself with VerificationInfoItemData.
			return !item.Equals(ExcludedData);
		}
	}
}
