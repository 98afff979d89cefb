using System;
using System.Text;
using System.Text.RegularExpressions;

namespace Ralsavel.Core.SourceCode
{
	/// <summary>
	/// Представляет объект, создающий и хранящий регулярное выражение.
	/// </summary>
	public abstract class CodeRegex : ICodeRegex
	{
		/// <summary>
		/// Задаёт групповое имя по умолчанию для групп регулярного выражения.
		/// </summary>
		public const string DefaultGroupName = "var";

		/// <summary>
		/// Задаёт регулярное выражение в виде строкового шаблона.
		/// </summary>
		/// <param name="builder"></param>
		protected abstract void ConstructTemplateBuilder(StringBuilder builder);

		/// <summary>
		/// Добавляет строковое значение в конец билдера.
		/// </summary>
		/// <param name="builder">Объект, в который будет добавляться форматированное строковое значение.</param>
		/// <param name="s">Строковое значение объекта.</param>
		protected static void AddStringToBuilder(StringBuilder builder, string s)
		{
			// A null string is skipped silently, so derived templates may pass optional parts
			// without checking them first.
			if (s != null)
				builder.Append(s);
		}

		/// <summary>
		/// Добавляет регулярное групповое имя в конец <i>билдера</i>.
		/// </summary>
		/// <param name="builder">Объект, в который будет добавляться форматированное групповое имя.</param>
		/// <param name="groupName">Имя группы.</param>
		protected static void AddGroupToBuilder(StringBuilder builder, string groupName)
		{
			// Null or empty names add nothing, so the caller's parenthesis stays an unnamed group;
			// with ExplicitCapture in GetRegex such a group does not capture.
			if (groupName != null && groupName.Length > 0)
				builder.AppendFormat("?<{0}>", groupName);
		}

		/// <summary>
		/// Получает или задаёт имя группы для данного выражения.
		/// </summary>
		public string GroupName { get; set; }

		/// <summary>
		/// Инициализирует новый экземпляр класса с указанным именем группы.
		/// </summary>
		/// <param name="groupName"></param>
		protected CodeRegex(string groupName)
		{
			this.GroupName = groupName;
		}

		/// <summary>
		/// Возвращает шаблон регулярного выражения.
		/// </summary>
		/// <returns>Регулярное выражение в виде строки.</returns>
		public string GetTemplate()
		{
			// A new builder is made on every call, so the template is rebuilt each time and
			// reflects the current GroupName.
			var builder = new System.Text.StringBuilder();
			this.ConstructTemplateBuilder(builder);
			return builder.ToString();
		}

		/// <summary>
		/// Возвращает объект, представляющий регулярное выражение для данного экземпляра.
		/// </summary>
		/// <returns>Объект, представляющий регулярное выражение без групп.</returns>
		public Regex GetRegex()
		{
			// ExplicitCapture means only named groups such as "?<var>" capture; plain parentheses
			// only group.
			return new Regex(this.GetTemplate(), RegexOptions.ExplicitCapture);
		}

		/// <summary>
		/// Возвращает строковое представление спецсимвола.
		/// Возвращаемое значение этого метода защитит спецсимвол при использовании регулярных выражений.
		/// </summary>
		/// <param name="value">Значение для защиты в строке регулярных выражений.</param>
		/// <returns>Защищённое строковое значение.</returns>
		public static string GetRegexString(char value)
		{
			// Only the listed characters are escaped; any other character, including
			// whitespace, is returned as is.
			switch (value)
			{
				case '\\':
					return "\\\\";
				
				case '.':
					return "\\.";
					
				case '^':
					return "\\^";

				case '$':
					return "\\$";

				case '?':
					return "\\?";

				case '*':
					return "\\*";

				case '+':
					return "\\+";

				case '<':
					return "\\<";

				case '>':
					return "\\>";

				case '(':
					return "\\(";

				case ')':
					return "\\)";

				case '{':
					return "\\{";

				case '}':
					return "\\}";

				case ',':
					return "\\,";

				case '|':
					return "\\|";

				case '&':
					return "\\&";

				case '!':
					return "\\!";

				case '\'':
					return "\\'";

				case '`':
					return "\\`";

				case '#':
					return "\\#";

				case '[':
					return "\\[";

				case ']':
					return "\\]";

				default:
					return value.ToString();
			}
		}

		/// <summary>
		/// Возвращает строковое представление указанного строкового значения,
		/// защитив такие спецсимволы как \, ., $, + и т.д. Возвращаемое значение
		/// этого метода защитит строку при совместной работе с регулярными выражениями.
		/// </summary>
		/// <param name="value">Строковое значение для защиты.</param>
		/// <returns>Защищённое строковое значение.</returns>
		public static string GetRegexString(string value)
		{
			if (value == null)
				throw new ArgumentNullException("value");

			// Capacity is twice the length because each character becomes at most two, e.g. "a.b"
			// of 3 gives "a\.b" of 4 within 6.
			var builder = new StringBuilder(value.Length * 2);

			foreach (var chr in value)
			{
				builder.Append(GetRegexString(chr));
			}

			return builder.ToString();
		}
	}
}
