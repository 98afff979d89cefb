using System;

namespace Ralsavel.Core.Models.Verification
{
	/// <summary>
	/// Элемент верификации, относящийся к свойству объекта.
	/// </summary>
	[Serializable]
	public sealed class VerificationPropertyInfoItem : VerificationInfoItem
	{
		private readonly string propertyName;

		/// <summary>
		/// Имя свойства.
		/// </summary>
		public string PropertyName
		{
			get
			{
				return propertyName;
			}
		}

		/// <summary>
		/// Инициализирует новый экземпляр класса <see cref="VerificationPropertyInfoItem"/>.
		/// </summary>
		/// <param name="propertyName">Имя свойства.</param>
		/// <param name="objectData">Данные объекта.</param>
		/// <param name="reason">Причина.</param>
		public VerificationPropertyInfoItem(string propertyName, ModelObjectData objectData = null, string reason = null)
			: base(GetMessage(propertyName), objectData, reason)
		{
			// The message is built from propertyName in the base call, so a null or blank name
			// throws before this assignment runs.
			this.propertyName = propertyName;
		}

		/// <summary>
		/// Возвращает сообщение о неверно заданном свойстве.
		/// </summary>
		/// <param name="propertyName">Имя свойства.</param>
		/// <exception cref="ArgumentNullException"><paramref name="propertyName"/> имеет значение <see langword="null"/>.</exception>
		/// <exception cref="ArgumentOutOfRangeException"><paramref name="propertyName"/> пусто или состоит из пробелов.</exception>
		public static string GetMessage(string propertyName)
		{
			// Null gets ArgumentNullException, while empty or whitespace-only text gets
			// ArgumentOutOfRangeException, so callers can tell the two cases apart.
			if (propertyName == null)
				throw new ArgumentNullException("propertyName");

			if (string.IsNullOrWhiteSpace(propertyName))
				throw new ArgumentOutOfRangeException("propertyName");

			return string.Format("Свойство \"{0}\" установлено неверно, либо не было задано.", propertyName);
		}
	}
}
