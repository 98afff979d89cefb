using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Ralsavel.Core.SourceCode
{
	/// <summary>
	/// Предназначен для замены переменной шаблона элементом кода в указанной строке.
	/// </summary>
	public sealed class CodeVarReplacer : ICodeContainer
	{
		#region Константы

		/// <summary>
		/// Представляет строку, имеющую предопределённое значение <c>{0}</c> — ключевое слово для подстановки элементов кода в строку для использования вместо свойства <see cref="ReplacerTemplate"/>, значение которого в этом случае должно быть определено равным <see langword="null"/>.
		/// </summary>
		public const string DefaultReplacerTemplate = "{0}";

		#endregion

		#region Поля

		/// <summary>
		/// Строка, в которой необходимо произвести замены, указанные в свойстве <see cref="Vars"/>.
		/// </summary>
		private string sourceString;

		/// <summary>
		/// Получает и задаёт шаблон строки, в который происходит вставка значений <see cref="CodeVar.Name">имён</see> элементов <see cref="Vars"/> кода <c>
		/// <b>{0}</b></c>.
		/// <param>Если задан заменитель <see langword="null"/>, свойство <see cref="UsingReplacement"/> принимает значение <see langword="false"/>.
		/// При замене значений, определяемых свойством <see cref="Vars"/>, данная строка выступает в качестве значения по умолчанию для каждого вставляемого значения.</param>
		/// </summary>
		private string replacerTemplate;

		/// <summary>
		/// Признак использования вспомогательного параметра <see cref="ReplacerTemplate"/> для осуществления непосредственной вставки непосредственно в местах, определённых свойством <see cref="Vars"/>.
		/// </summary>
		/// <seealso cref="ReplacerTemplate"/>
		private bool usingReplacement;

		#endregion

		#region Свойства

		/// <summary>
		/// Определяет коллекцию элементов кода <see cref="CodeVar"/>, для которых осуществляется нахождение в строке <see cref="SourceString"/> под точным равенством.
		/// </summary>
		/// <value>По умолчанию — пустой список.</value>
		public List<CodeVar> Vars { get; private set; }

		/// <summary>
		/// Строка, в которой необходимо определять переменные шаблона и вносить необходимые замены.
		/// </summary>
		/// <value>Не может иметь значение <see langword="null"/>.</value>
		/// <exception cref="ArgumentNullException">При установке свойству передано значение <see langword="null"/>.</exception>
		public string SourceString
		{
			get
			{
				return sourceString;
			}
			set
			{
				if (value == null)
					throw new ArgumentNullException("SourceString");

				sourceString = value;
			}
		}

		/// <summary>
		/// Получает и задаёт заменитель для организации указанных методом <see cref="Replace"/> элементов кода <see cref="CodeVar"/> для данной строки <see cref="SourceString"/>.
		/// <param>Если шаблон <see langword="null"/>, свойство <see cref="UsingReplacement"/> принимает значение <see langword="false"/>.
		/// В противном случае данное свойство принимает значение <see langword="true"/>, если <c>replacerTemplate</c> имеет хотя бы одно вхождение строки, определяемой константой <see cref="DefaultReplacerTemplate"/>.</param>
		/// </summary>
		public string ReplacerTemplate
		{
			get
			{
				return replacerTemplate;
			}
			set
			{
				replacerTemplate = value;
				// Replacement formatting is only used when the template actually contains "{0}". A
				// template such as "X" is then inserted literally for every variable.
				usingReplacement = value != null && value.Contains(DefaultReplacerTemplate);
			}
		}

		/// <summary>
		/// Определённое значение, показывающее, что строка определена ненулевым параметром <see cref="ReplacerTemplate"/>, содержащим шаблон строки, заменитель для которой устанавливается свойством <see cref="Vars"/>, и используется <see cref="DefaultReplacerTemplate"/> строка, определяющая эту замену.
		/// </summary>
		/// <seealso cref="ReplacerTemplate"/>
		public bool UsingReplacement
		{
			get
			{
				return usingReplacement;
			}
		}

		#endregion

		/// <summary>
		/// Инициализирует новый экземпляр класса <see cref="CodeVarReplacer"/>, используя указанные параметры.
		/// </summary>
		/// <param name="sourceString">Строка, в которой необходимо провести замену.</param>
		/// <param name="replacerTemplate">Получает и задаёт заменитель для организации указанных методом <see cref="Replace"/> элементов кода <see cref="CodeVar"/> для данной строки <see cref="SourceString"/>.
		/// <see cref="ReplacerTemplate">Подробнее</see></param>
		/// <param name="vars">Указывает элементы кода <see cref="CodeVar"/>, для которых необходимо осуществлять указанные методом <see cref="Replace"/> замены.</param>
		/// <exception cref="ArgumentNullException"><paramref name="sourceString"/> имеет значение <see langword="null"/>.</exception>
		public CodeVarReplacer(string sourceString, string replacerTemplate = DefaultReplacerTemplate, IEnumerable<CodeVar> vars = null)
		{
			// SourceString - доступ ведётся через свойство
			SourceString = sourceString;
			// This goes through the property setter so that UsingReplacement is recomputed from
			// the template.
			ReplacerTemplate = replacerTemplate;
			// The vars are copied into a new list, so later changes to the caller's sequence do
			// not affect this replacer.
			Vars = vars != null ? new List<CodeVar>(vars) : new List<CodeVar>();
		}

		private static Stack<CodeVar> createVarIndexList(List<CodeVar> vars)
		{
			// The vars are sorted ascending by Index and pushed onto a stack, so popping yields
			// the highest index first.
			return new Stack<CodeVar>(vars.OrderBy(codeVar => codeVar.Index));
		}

		/// <returns>Возвращает: если заменитель не определён, либо коллекция объектов <see cref="CodeVar">CodeVar</see> не содержит строковых значений для <see cref="CodeVar.Name"/>, возвращается текущее значение <see cref="SourceString"/>; если значение заменителя определяется свойством <see cref="ReplacerTemplate"/>, равно <see langword="null"/>, а заменяемая строка - не равно, возвращается само значение заменяемой строки, определяемой <see cref="SourceString"/>; в противном случае возвращается произведённый данным методом результат.</returns>
		public string Replace()
		{
			// A null template means no replacement at all, and the source string is returned
			// unchanged.
			if (ReplacerTemplate == null)
				return SourceString;

			// The work is done on a copy in a StringBuilder, so SourceString itself is never
			// modified.
			var builder = new StringBuilder(SourceString);
			Stack<CodeVar> varIndexStack = createVarIndexList(Vars);

			// Working from the end of the string backwards keeps earlier positions valid. For vars
			// at 2 and 10, replacing 10 first does not move position 2, whereas replacing 2 first
			// with a longer token would shift position 10.
			while (varIndexStack.Count > 0)
			{
				var item = varIndexStack.Pop();
				string newToken;

				// With "{0}" in the template each var gets its own text. For example, the template
				// "[{0}]" and the name "x" give "[x]".
				if (UsingReplacement)
					newToken = string.Format(ReplacerTemplate, item.Name);
				else
					newToken = ReplacerTemplate;

				int index;
				builderReplaceSubstring(builder, item, newToken, out index);
			}

			return builder.ToString();
		}

		private static int builderReplaceSubstring(StringBuilder builder, CodeVar item, string substring, out int index)
		{
			// Замещается идентификатор вместе с его префиксом
			var varPrefixLength = item.VarPrefix.Length;
			// Index points at the name itself, so the prefix is stepped back over. With prefix
			// "$", name "ab" and Index 5, the removal starts at 4 and covers 3 characters.
			index = item.Index - varPrefixLength;
			var removeCount = item.Name.Length + varPrefixLength;
			// Удаление старой подстроки
			builder.Remove(index, removeCount);
			// The new text is inserted at the same position where the old prefix began.
			builder.Insert(index, substring);

			// This returns the net length change. For example, replacing "$ab" (3 characters) with
			// "[ab]" (4 characters) returns 1.
			return substring.Length - removeCount;
		}
	}
}
