using Ralsavel.ObjectModel;

namespace Ralsavel.Core.SourceCode
{
	/// <summary>
	/// Представляет класс, выполняющий работу с ожидаемыми регулярными выражениям для проверки кода
	/// с переменными.
	/// </summary>
	public abstract class CodeVarRegex : CodeRegex, ICodeVarRegex
	{
		#region VarPrefix.

		/// <summary>
		/// Определяет префикс для переменных.
		/// </summary>
		public const string DefaultVarPrefix = "$";

		#endregion

		#region Реализация ICodeVarRegex.

		/// <summary>
		/// Определяет префикс для переменных.
		/// </summary>
		/// <value>Префикс для переменных.</value>
		public string VarPrefix { get; set; }

		#endregion

		#region Методы.

		/// <summary>
		/// Добавляет ожидаемый шаблон регулярного выражения в строитель регулярных выражений.
		/// </summary>
		/// <param name="builder">Строитель регулярных выражений для добавления в него шаблона ожидаемого
		/// регулярного выражения.</param>
		protected void AddAnyTemplateToBuilder(System.Text.StringBuilder builder)
		{
			// The prefix goes through GetRegexString first, so a prefix such as "$" is handled as
			// literal text in the pattern, not as regex syntax.
			AddStringToBuilder(builder, GetRegexString(VarPrefix));
			builder.Append('(');
			AddGroupToBuilder(builder, GroupName);
			// \w+ requires at least one word character after the prefix, so a bare prefix is not
			// matched.
			builder.Append(@"\w+)");
		}

		#endregion

		#region Конструкторы.

		/// <summary>
		/// Создает экземпляр <see cref="CodeVarRegex"/>.
		/// </summary>
		/// <param name="varPrefix">Init. <see cref="VarPrefix"/>.</param>
		/// <param name="groupName">Init. <see cref="CodeRegex.GroupName"/>.</param>
		protected CodeVarRegex(string varPrefix, string groupName)
			: base(groupName)
		{
			VarPrefix = varPrefix;
		}

		#endregion
	}
}
