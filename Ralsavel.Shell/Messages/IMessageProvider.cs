using System;

namespace Ralsavel.Shell.Messages
{
	/// <summary>
	/// Представляет источник сообщения с датой и временем его создания.
	/// </summary>
	public interface IMessageProvider
	{
		/// <summary>
		/// Получает дату и время создания сообщения.
		/// </summary>
		DateTime DateTime { get; }
		/// <summary>
		/// Возвращает текст сообщения.
		/// </summary>
		/// <returns>Текст сообщения.</returns>
		string GetMessage();
	}
}
