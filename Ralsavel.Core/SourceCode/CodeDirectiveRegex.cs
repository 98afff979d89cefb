using System;
using System.Text;

namespace Ralsavel.Core.SourceCode
{
	/// <summary>
	/// Регулярное выражение для поиска директивы вида <c>имя значение</c>.
	/// </summary>
	public class CodeDirectiveRegex : CodeRegex, ICodeDirectiveRegex, ICodeRegex
	{
		private string name;
		private string valueRegex;

		/// <summary>
		/// Имя директивы, экранированное для использования в регулярном выражении.
		/// </summary>
		protected string RegexName { get; private set; }

		/// <summary>
		/// Имя директивы.
		/// </summary>
		/// <exception cref="ArgumentNullException">При установке свойству передано значение <see langword="null"/>.</exception>
		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				if (value == null)
					throw new ArgumentNullException("Name");

				// The escaped form is rebuilt only when the name actually changes. An unchanged
				// name keeps its cached RegexName.
				if (!value.Equals(name))
				{
					name = value;
					// The escaped name is stored because names such as "#const" can contain
					// characters that have a meaning in regular expressions.
					RegexName = GetRegexString(value);
				}
			}
		}

		/// <summary>
		/// Регулярное выражение для значения директивы.
		/// </summary>
		/// <exception cref="ArgumentNullException">При установке свойству передано значение <see langword="null"/>.</exception>
		public string ValueRegex
		{
			get
			{
				return valueRegex;
			}
			set
			{
				if (value == null)
					throw new ArgumentNullException("ValueRegex");

				valueRegex = value;
			}
		}

		/// <summary>
		/// Значение, показывающее, что директива завершается точкой с запятой.
		/// </summary>
		public bool EndsWithSemicolon { get; set; }

		/// <summary>
		/// Инициализирует новый экземпляр класса <see cref="CodeDirectiveRegex"/>.
		/// </summary>
		/// <param name="name">Имя директивы.</param>
		/// <param name="valueRegex">Регулярное выражение для значения директивы.</param>
		/// <param name="endsWithSemicolon">Значение, показывающее, что директива завершается точкой с запятой.</param>
		/// <param name="groupName">Имя группы, в которую попадает значение директивы.</param>
		public CodeDirectiveRegex(string name, string valueRegex, bool endsWithSemicolon, string groupName = "var")
			: base(groupName)
		{
			Name = name;
			ValueRegex = valueRegex;
			EndsWithSemicolon = endsWithSemicolon;
		}

		/// <summary>
		/// Строит шаблон регулярного выражения директивы.
		/// </summary>
		/// <param name="builder">Объект <see cref="StringBuilder"/>, в который записывается шаблон.</param>
		protected override void ConstructTemplateBuilder(StringBuilder builder)
		{
			// The match is anchored at the start of the input and allows leading whitespace and
			// line breaks before the directive name.
			builder.Append("^[\\s\\r\\n]*");
			builder.Append(RegexName);
			builder.Append("[\\s\\r\\n]*(");
			// The captured group wraps only the value pattern, so surrounding whitespace and the
			// terminator are not part of the captured value.
			AddGroupToBuilder(builder, GroupName);
			builder.Append(ValueRegex);
			// The lazy whitespace before the terminator keeps spaces from being absorbed when a
			// terminator follows. For example, "using  System.Text ;" captures "System.Text".
			builder.Append(")[\\s\\r\\n]*?");

			if (EndsWithSemicolon)
				builder.Append(';');
			else
				builder.Append("[\n$]");
		}

		/// <summary>
		/// Создаёт регулярное выражение для директивы <c>using</c> языка C#.
		/// </summary>
		/// <param name="groupName">Имя группы, в которую попадает значение директивы.</param>
		public static CodeDirectiveRegex CreateCSharpUsingDirective(string groupName = "var")
		{
			// The value must start with a word character and may then contain word characters and
			// dots, as in "System.Collections".
			return new CodeDirectiveRegex("using", "\\w[\\w\\.]*", true, groupName);
		}

		/// <summary>
		/// Создаёт регулярное выражение для директивы <c>#const</c>.
		/// </summary>
		/// <param name="groupName">Имя группы, в которую попадает значение директивы.</param>
		public static ICodeDirectiveRegex CreateConstDirective(string groupName = "var")
		{
			// The lazy "\w.*?" stops at the first semicolon, so "#const a = 1; b" captures "a =
			// 1".
			return new CodeDirectiveRegex("#const", "\\w.*?", true, groupName);
		}
	}
}
