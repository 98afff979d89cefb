using System.Collections.Generic;
using System.Linq;
using Ralsavel.ObjectModel;

namespace Ralsavel.Core.SourceCode
{
	/// <summary>
	/// Коллекция объектов многострочных комментариев.
	/// </summary>
	public sealed class CodeMultiLineCommentCollection : UniqueObjectCollection<CodeMultiLineComment>
	{
		/// <summary>
		/// Инициализирует новый пустой экземпляр класса <see cref="CodeMultiLineCommentCollection"/>.
		/// </summary>
		public CodeMultiLineCommentCollection() : base(null, false, false) { }

		/// <summary>
		/// Добавляет в коллекцию новый многострочный комментарий с указанными левой и правой частями.
		/// </summary>
		/// <param name="leftScope">Левая часть комментария.</param>
		/// <param name="rightScope">Правая часть комментария.</param>
		public void Add(string leftScope, string rightScope)
		{
			// The collection was made without duplicates or nulls, so adding an equal comment
			// again is left to the base collection to handle.
			Add(new CodeMultiLineComment(leftScope, rightScope));
		}


		/// <summary>
		/// Возвращает первый объект <see cref="CodeMultiLineComment"/> в коллекции, который соответствует
		/// конкретной строке.
		/// </summary>
		/// <param name="sourceString">Строка, по которой будет выполняться поиск.</param>
		/// <param name="position">Позиция первого символа в строке <paramref name="sourceString"/>, с которой следует начать поиск комментария. По умолчанию — 0.</param>
		/// <param name="equalsType">Одно из значений перечисления <see cref="CodeCommentEqualsType"/>, задающее вариант поиска в указанной строке. По умолчанию — <c>Normal</c>.</param>
		/// <param name="compareType">Одно из значений перечисления <see cref="CodeScopeCompareType"/>, которое определяет сравниваемые части комментария. По умолчанию — <c>BothScopes</c>.</param>
		/// <returns><see cref="CodeMultiLineComment"/> первого объекта, найденного в строке <paramref name="sourceString"/> или
		/// NULL, если совпадения найдено не было.
		/// </returns>
		public CodeMultiLineComment FindComment(string sourceString, int position = 0,
			CodeCommentEqualsType equalsType = CodeCommentEqualsType.Normal,
			CodeScopeCompareType compareType = CodeScopeCompareType.BothScopes)
		{
			// Collection order decides which match is returned; if delimiters overlap, earlier
			// entries take precedence.
			foreach (CodeMultiLineComment item in this)
			{
				if (item.EqualsWithString(sourceString, position, equalsType, compareType))
				{
					return item;
				}
			}
			return null;
		}

		/// <summary>
		/// Возвращает все объекты <see cref="CodeMultiLineComment"/> в коллекции, которие соответствуют
		/// конкретной строке.
		/// </summary>
		/// <param name="sourceString">Строка, по которой будет выполняться поиск.</param>
		/// <param name="position">Позиция первого символа в строке <paramref name="sourceString"/>, с которой следует начать поиск. По умолчанию — 0.</param>
		/// <param name="equalsType">Одно из значений перечисления <see cref="CodeCommentEqualsType"/>, задающее вариант поиска в указанной строке. По умолчанию — <c>Normal</c>.</param>
		/// <param name="compareType">Одно из значений перечисления <see cref="CodeScopeCompareType"/>, которое определяет сравниваемые части комментария. По умолчанию — <c>BothScopes</c>.</param>
		/// <returns><see cref="CodeMultiLineComment"/>[] или пустой массив, если совпадения найдено не было.</returns>
		public CodeMultiLineComment[] FindComments(string sourceString, int position = 0,
			CodeCommentEqualsType equalsType = CodeCommentEqualsType.Normal,
			CodeScopeCompareType compareType = CodeScopeCompareType.BothScopes)
		{
			// Capacity is Count, the upper bound of possible matches, so the list never
			// reallocates.
			List<CodeMultiLineComment> result = new List<CodeMultiLineComment>(Count);
			foreach (CodeMultiLineComment item in this)
			{
				if (item.EqualsWithString(sourceString, position, equalsType, compareType))
				{
					result.Add(item);
				}
			}
			return result.ToArray();
		}
	}
}
