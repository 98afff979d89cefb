using System;
using System.Diagnostics.CodeAnalysis;

using Ralsavel.ObjectModel;

namespace Ralsavel.Core.Models.Verification
{
	/// <summary>
	/// Представляет <see cref=" VerificationInfoItem"/>, отражающий факт возникновения ошибки проверки
	/// <see cref="Code.Statement"/>.
	/// </summary>
	[Serializable]
	[SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
	public sealed class VerificationStatementInfoItem : VerificationInfoItem
	{
		#region Поля.

		#region statementName.

		/// <summary>
		/// Хранит значение свойства <see cref="StatementName"/>.
		/// </summary>
		private readonly string statementName;

		#endregion

		#region statementChangesType

		/// <summary>
		/// Хранит значение свойства <see cref="StatementChangesType"/>.
		/// </summary>
		private readonly VerificationChangesType statementChangesType;

		#endregion

		#endregion

		#region Свойства.

		/// <summary>
		/// Определяет имя <see cref="Code.Statement"/>, который вызвал ошибку проверки.
		/// </summary>
		/// <value>Имя <see cref="Code.Statement"/>, который вызвал ошибку проверки.</value>
		public string StatementName { get { return statementName; } }

		/// <summary>
		/// Определяет тип возникших ошибок при проверке <see cref="Code.Statement"/>.
		/// </summary>
		/// <value>Тип возникших ошибок при проверке <see cref="Code.Statement"/>.</value>
		public VerificationChangesType StatementChangesType { get { return statementChangesType; } }

		#endregion

		#region Методы.

		/// <summary>
		/// Возвращает сообщение описания ошибок.
		/// </summary>
		/// <param name="statementName">Параметр <see cref="StatementName"/>.</param>
		/// <param name="statementChangesType">Параметр <see cref="StatementChangesType"/>.</param>
		/// <returns>Сообщение <see cref="VerificationInfoItem.Message"/> для
		/// <see cref="VerificationInfoItem"/>.</returns>
		/// <exception cref="ArgumentNullException">Параметр <paramref name="statementName"/> не может быть
		/// <c>null</c>.</exception>
		/// <exception cref="ArgumentOutOfRangeException">Параметр <paramref name="statementName"/>
		/// находится вне области допустимых значений.</exception>
		/// <exception cref="ArgumentOutOfRangeException">Параметр <paramref name="statementChangesType"/>
		/// находится вне области допустимых значений.</exception>
		public static string GetMessage(string statementName, VerificationChangesType statementChangesType)
		{
			// Null throws ArgumentNullException, while empty or whitespace throws
			// ArgumentOutOfRangeException.
			if (statementName == null)
			{
				throw new ArgumentNullException("statementName");
			}
			if (String.IsNullOrWhiteSpace(statementName))
			{
				throw new ArgumentOutOfRangeException("statementName");
			}

			// Only these two change types produce a message; every other value throws below.
			switch (statementChangesType)
			{
				case VerificationChangesType.CriticalChanges:
					// Example: the name "R1" gives a message saying that expression "R1" contains
					// errors.
					return String.Format("Выражение \"{0}\" содержит ошибки.", statementName);
				case VerificationChangesType.NonCriticalChanges:
					return String.Format("Выражение \"{0}\" содержит предупреждения.", statementName);
			}
			throw new ArgumentOutOfRangeException("statementChangesType");
		}

		#endregion

		#region Конструкторы.

		/// <summary>
		/// Создает экземпляр <see cref="VerificationStatementInfoItem"/>.
		/// </summary>
		/// <param name="statementName">Init. <see cref="StatementName"/>.</param>
		/// <param name="statementChangesType">Init. <see cref="StatementChangesType"/>.</param>
		/// <param name="objectData">Начальное значение данных об объекте для свойства
		/// <see cref="VerificationInfoItem.ObjectData"/>.</param>
		/// <param name="reason">Init. <see cref="VerificationInfoItem.Reason"/>.</param>
		public VerificationStatementInfoItem(string statementName, VerificationChangesType statementChangesType,
			ModelObjectData objectData = null, string reason = null) :
			base(GetMessage(statementName, statementChangesType), objectData, reason)
		{
			// Assigned only after the base constructor has already validated both values through
			// GetMessage, so an invalid instance is never created.
			this.statementName = statementName;
			this.statementChangesType = statementChangesType;
		}

		#endregion
	}
}
