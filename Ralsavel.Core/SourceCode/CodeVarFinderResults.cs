using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace Ralsavel.Core.SourceCode
{
	/// <summary>
	/// Представляет результат поиска <see cref="CodeVar"/> экземпляром <see cref="CodeVarFinder"/>.
	/// Служит для последующей работы с его результатами.
	/// </summary>
	public sealed class CodeVarFinderResults
	{
		#region Properties.

		/// <summary>
		/// Определяет имена переменных, которые были объявлены (установлены) в исходном коде.
		/// </summary>
		/// <value>Имена переменных, которые были объявлены (установлены) в исходном коде.</value>
		public ReadOnlyCollection<string> AssignedVars { get; private set; }

		/// <summary>
		/// Определяет имена переменных, которые были использованы в исходном коде.
		/// </summary>
		/// <value>Имена переменных, которые были использованы в исходном коде.</value>
		public ReadOnlyCollection<string> UsedVars { get; private set; }

		/// <summary>
		/// Определяет все <see cref="CodeVar"/>, которые были найдены.
		/// </summary>
		/// <value>Все найденные <see cref="CodeVar"/>.</value>
		public ReadOnlyCollection<CodeVar> Vars { get; private set; }

		/// <summary>
		/// Определяет суммарное количество имен объявленных и использованных переменных.
		/// </summary>
		/// <value>Сумма количеств <see cref="AssignedVars"/> и <see cref="UsedVars"/>.</value>
		public int Count { get { return AssignedVars.Count + UsedVars.Count; } }

		#endregion

		#region Constructors.

		/// <summary>
		/// Создает экземпляр <see cref="CodeVarFinderResults"/>.
		/// </summary>
		/// <param name="assignedVars">Init. <see cref="AssignedVars"/>.</param>
		/// <param name="usedVars">Init. <see cref="UsedVars"/>.</param>
		[SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
		public CodeVarFinderResults(IEnumerable<CodeVar> assignedVars, IEnumerable<CodeVar> usedVars)
		{
			// The comparer is used only for the name lists; Vars below uses Union and Distinct
			// with default equality.
			var comparer = new CodeVarComparer(true);

			// Duplicates are removed by the comparer before names are taken, so each assigned name
			// normally shows up once.
			AssignedVars = assignedVars
				.Distinct(comparer)
				.Select<CodeVar, string>(codeVar => codeVar.Name)
				.ToList()
				.AsReadOnly();
			// Deduplicated separately from the assigned names, so a name that is both assigned and
			// used shows up in both lists.
			UsedVars = usedVars
				.Distinct(comparer)
				.Select<CodeVar, string>(codeVar => codeVar.Name)
				.ToList()
				.AsReadOnly();
			// Both source sequences are read again here, so a lazy sequence is enumerated twice.
			Vars = assignedVars
				.Union(usedVars)
				.Distinct()
				.ToList()
				.AsReadOnly();
		}

		#endregion

		#region Methods.

		/// <summary>
		/// Определяет, содержится ли в текущем экземпляре указанная переменная <paramref name="varName"/>
		/// определенного в <paramref name="containsType"/> типа использования.
		/// </summary>
		/// <param name="varName">Проверяемое имя переменной.</param>
		/// <param name="containsType">Тип наличия использования для проверки.</param>
		/// <returns>Значение <c>True</c> определяет, что переменная есть в текущем экземпляре,
		/// <c>False</c> - что переменной нет в текущем экземпляре.</returns>
		/// <exception cref="ArgumentNullException">Параметр <paramref name="varName"/> не может быть <c>null</c>.
		/// </exception>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		[SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
		public bool Contains(string varName, CodeVarFinderContainsType containsType)
		{
			// Checked up front, before the switch, for every containsType.
			if (varName == null)
			{
				throw new ArgumentNullException("varName");
			}

			switch (containsType)
			{
				case CodeVarFinderContainsType.AssignedAndUsed:
					// Example: if x is in both lists, AssignedAndUsed is true, while AssignedOnly
					// and UsedOnly are both false.
					return AssignedVars.Contains(varName) && UsedVars.Contains(varName);
				case CodeVarFinderContainsType.Assigned:
					return AssignedVars.Contains(varName);
				case CodeVarFinderContainsType.Used:
					return UsedVars.Contains(varName);
				case CodeVarFinderContainsType.AssignedOnly:
					return AssignedVars.Contains(varName) && !UsedVars.Contains(varName);
				case CodeVarFinderContainsType.UsedOnly:
					return !AssignedVars.Contains(varName) && UsedVars.Contains(varName);
				default:
					// Any containsType not listed above is treated as "in either list".
					return AssignedVars.Contains(varName) || UsedVars.Contains(varName);
			}
		}

		/// <summary>
		/// Заменяет все вхождения в <paramref name="sourceString"/> переменные, найденные при помощи члена
		/// текущего экземпляра класса, на значения, указанные в соответствующих <see cref="CodeVar"/>, заключенные
		/// в шаблон <paramref name="replacerTemplate"/>.
		/// </summary>
		/// <param name="sourceString">Исходная строка, в которой необходимо выполнить замену переменных.</param>
		/// <param name="replacerTemplate">Шаблон замены, в который будут подставлены значения переменных.</param>
		/// <returns>Результат замены переменных.</returns>
		[SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
		public string ReplaceVars(string sourceString, string replacerTemplate = "{0}")
		{
			// Replacement uses the full Vars list, not the deduplicated name lists.
			var replacer = new CodeVarReplacer(sourceString, replacerTemplate, Vars);
			return replacer.Replace();
		}

		#endregion
	}
}
