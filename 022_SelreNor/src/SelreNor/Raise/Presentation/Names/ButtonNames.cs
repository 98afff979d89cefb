using SelreNor.Raise.ObjectModel;
using SelreNor.Raise.Presentation.Properties;

namespace SelreNor.Raise.Presentation.Names
{
	/// <summary>
	/// Представляет класс с константными ссылками на наименования типов кнопок диалогового окна.
	/// </summary>
	/// <remarks>
	/// Класс реализует паттерн "Static Class With Dependency Injection".
	/// <para/>
	/// Использование ссылок является предпочтительнее, чем использование строковых констант, из-за системы локализации и для минимизации ошибок.
	/// </remarks>
	public static class ButtonNames
	{
		/// <summary>
		/// Возвращает ссылку на наименование кнопки диалогового окна "OK".
		/// </summary>
		public static StringProxy OK
		{
			get { return ok; }
		}

		/// <summary>
		/// Возвращает ссылку на наименование кнопки диалогового окна "Отмена".
		/// </summary>
		public static StringProxy Cancel
		{
			get { return cancel; }
		}

		/// <summary>
		/// Возвращает ссылку на наименование кнопки диалогового окна "Да".
		/// </summary>
		public static StringProxy Yes
		{
			get { return yes; }
		}

		/// <summary>
		/// Возвращает ссылку на наименование кнопки диалогового окна "Нет".
		/// </summary>
		public static StringProxy No
		{
			get { return no; }
		}

		/// <summary>
		/// Возвращает ссылку на наименование кнопки диалогового окна "Прервать".
		/// </summary>
		public static StringProxy Abort
		{
			get { return abort; }
		}

		/// <summary>
		/// Возвращает ссылку на наименование кнопки диалогового окна "Повтор".
		/// </summary>
		public static StringProxy Retry
		{
			get { return retry; }
		}

		/// <summary>
		/// Возвращает ссылку на наименование кнопки диалогового окна "Пропустить".
		/// </summary>
		public static StringProxy Ignore
		{
			get { return ignore; }
		}

		/// <summary>
		/// Возвращает ссылку на наименование кнопки диалогового окна "По умолчанию".
		/// </summary>
		public static StringProxy Defaults
		{
			get { return defaults; }
		}

		#region Поля.
		/// <summary>
		/// Each proxy holds a delegate rather than a string, so the caption is read from Resources
		/// when the proxy is evaluated and can follow the current language.
		/// </summary>
		private static readonly StringProxy ok = new StringProxy(() => Resources.Button_OK);
		private static readonly StringProxy cancel = new StringProxy(() => Resources.Button_Cancel);
		private static readonly StringProxy yes = new StringProxy(() => Resources.Button_Yes);
		private static readonly StringProxy no = new StringProxy(() => Resources.Button_No);
		private static readonly StringProxy abort = new StringProxy(() => Resources.Button_Abort);
		private static readonly StringProxy retry = new StringProxy(() => Resources.Button_Retry);
		private static readonly StringProxy ignore = new StringProxy(() => Resources.Button_Ignore);
		private static readonly StringProxy defaults = new StringProxy(() => Resources.Button_Defaults);
		#endregion Поля.
	}
}
