using System.Collections.Generic;
using System.Linq;

namespace Ralsavel.Core.SourceCode
{
  /// <summary>
  /// Коллекции <see cref="CodeRegion"/> скобок, кавычек, однострочных и многострочных комментариев.
  /// </summary>
	public class CodeCheckerRegions
	{
    // Constructors
		/// <summary>
		/// Инициализирует новый экземпляр класса <see cref="CodeCheckerRegions"/>.
    /// </summary>
    /// <param name="isReadOnly">Значение логического типа, указывающее, будет ли текущий экземпляр доступен только для чтения.</param>
    public CodeCheckerRegions(bool isReadOnly = false)
		{
			// With all null arguments construct creates four empty collections.
			construct(null, null, null, null, isReadOnly);
		}

		/// <summary>
		/// Инициализирует новый экземпляр класса <see cref="CodeCheckerRegions"/> с указанными значениями.
		/// </summary>
		/// <param name="regions">Текущий экземпляр, копированием свойств которого будет заполняться новый экземпляр. Может принимать значение NULL.</param>
		/// <param name="isReadOnly">Значение логического типа, указывающее, будет ли текущий экземпляр доступен только для чтения.</param>
		public CodeCheckerRegions(CodeCheckerRegions regions, bool isReadOnly = false)
		{
			// Copies the four collections of the source, not the source object itself, with this
			// instance's own read-only flag.
			if (regions == null) construct(null, null, null, null, isReadOnly);
			else construct(regions.Scopes, regions.Quotes, regions.SingleLineComments, regions.MultiLineComments, isReadOnly);
		}

    /// <summary>
    /// Выполняет инициализацию текущего экземпляра с указанными значениями.
    /// </summary>
    /// <param name="scopes"><see cref="IEnumerable&lt;T&gt;"/> типа <see cref="CodeScopeRegion"/> или NULL.</param>
    /// <param name="quotes"><see cref="IEnumerable&lt;T&gt;"/> типа <see cref="CodeScopeRegion"/> или NULL.</param>
    /// <param name="singleLineComments"><see cref="IEnumerable&lt;T&gt;"/> однострочных комментариев или NULL.</param>
    /// <param name="multiLineComments"><see cref="IEnumerable&lt;T&gt;"/> многострочных комментариев или NULL.</param>
    /// <param name="isReadOnly">Значение логического типа, указывающее, будет ли текущий экземпляр доступен только для чтения.</param>
		private void construct(
      IEnumerable<CodeScopeRegion> scopes,
      IEnumerable<CodeScopeRegion> quotes,
      IEnumerable<CodeCommentRegion<CodeComment>> singleLineComments,
      IEnumerable<CodeCommentRegion<CodeMultiLineComment>> multiLineComments,
      bool isReadOnly)
		{
      // IsInitializing is raised while the collections are built, so CheckReadOnly does not stop a
      // read-only instance from being filled.
      IsReadOnly = isReadOnly;
			IsInitializing = true;

			Scopes = new CodeRegionCollection<CodeScopeRegion>(scopes, isReadOnly);
			Quotes = new CodeRegionCollection<CodeScopeRegion>(quotes, isReadOnly);
			SingleLineComments = new CodeRegionCollection<CodeCommentRegion<CodeComment>>(singleLineComments, isReadOnly);
			MultiLineComments = new CodeRegionCollection<CodeCommentRegion<CodeMultiLineComment>>(multiLineComments, isReadOnly);

			IsInitializing = false;
		}


    // Methods - Other
		/// <summary>
		/// Добавляет результаты в указанную коллекцию.
		/// </summary>
		/// <param name="results">Коллекция результатов.</param>
		/// <param name="items">Коллекция, добавляемая в коллекцию <paramref name="results"/>.</param>
		/// <param name="regionType">Значение перечисления <see cref="CodeRegionType"/>,
		/// указывающее тип элементов, добавляемых в коллекцию <paramref name="results"/>.
		/// </param>
		private static void getRegionsAddToResults(List<CodeRegionSearchResult> results, CodeRegion[] items, CodeRegionType regionType)
		{
			// Each region is wrapped with the region type given by the caller; the method does not
			// check the type.
			foreach (CodeRegion item in items)
			{
				results.Add(new CodeRegionSearchResult(item, regionType));
			}
		}
    /// <summary>
    /// Проверяет <see cref="CodeCheckerRegions.IsReadOnly"/> и выбрасывает исключение, если текущий экземпляр
    /// доступен только для чтения и не находится в процессе инициализации.
    /// </summary>
    /// <exception cref="RalsavelCoreException">Текущий экземпляр доступен только для чтения.</exception>
    protected void CheckReadOnly()
		{
			// The check only passes through during construct; afterwards any change to a read-only
			// instance throws.
			if (IsReadOnly && !IsInitializing)
			{
				throw RalsavelCoreException.CreateObjectIsReadOnly("CodeCheckerRegions");
			}
		}


    // Properties
    /// <summary>
    /// Возвращает значение логического типа, указывающее доступен ли текущий экземпляр только для чтения.
    /// </summary>
    public bool IsReadOnly { get; private set; }

    /// <summary>
    /// Возвращает или задает значение логического типа, указывающее, выполняется ли инициализация текущего экземпляра.
    /// </summary>
		protected bool IsInitializing { get; set; }

    /// <summary>
    /// Возвращает коллекцию скобок.
    /// </summary>
		public CodeRegionCollection<CodeScopeRegion> Scopes { get; private set; }

    /// <summary>
    /// Возвращает коллекцию кавычек.
    /// </summary>
		public CodeRegionCollection<CodeScopeRegion> Quotes { get; private set; }

    /// <summary>
    /// Возвращает коллекцию однострочных комментариев.
    /// </summary>
		public CodeRegionCollection<CodeCommentRegion<CodeComment>> SingleLineComments { get; private set; }

    /// <summary>
    /// Возвращает коллекцию многострочных комментариев.
    /// </summary>
		public CodeRegionCollection<CodeCommentRegion<CodeMultiLineComment>> MultiLineComments { get; private set; }

    /// <summary>
    /// Возвращает количество элементов в текущем экземпляре.
    /// </summary>
		public int Count
    {
      // A plain sum of the four collections; an overlapping region is counted once in each
      // collection it belongs to.
      get { return Scopes.Count + Quotes.Count + SingleLineComments.Count + MultiLineComments.Count; }
    }


		// Methods
		// GetRegion
		/// <summary>
    /// Получает область кода, содержащую указанную позицию.
    /// </summary>
    /// <param name="position">Индекс позиции в строке.</param>
		/// <returns><see cref="CodeRegionSearchResult"/> при успешном поиске(если <see cref="CodeRegionSearchResult.CodeRegion"/> равен NULL, совпадение найдено не было).</returns>
    public CodeRegionSearchResult GetRegion(int position)
		{
			CodeRegion item;

      // Комментарии
			item = SingleLineComments.GetRegion(position);
			// Priority: single-line comments, then multi-line comments, then quotes, then
			// brackets. A position inside a quoted comment marker reports the first kind found in
			// this order.
			if (item != null) return new CodeRegionSearchResult(item, CodeRegionType.SingleLineComment);

			item = MultiLineComments.GetRegion(position);
			if (item != null) return new CodeRegionSearchResult(item, CodeRegionType.MultiLineComment);

      // Строки
			item = Quotes.GetRegion(position);
			if (item != null) return new CodeRegionSearchResult(item, CodeRegionType.Quote);

      // Прочее
			item = Scopes.GetRegion(position);
			if (item != null) return new CodeRegionSearchResult(item, CodeRegionType.Scope);

			// No match gives a result whose CodeRegion is null rather than a null reference.
			return new CodeRegionSearchResult();
		}

		/// <summary>
		/// Получает массив областей кода, содержащих указанную позицию.
		/// </summary>
		/// <param name="position">Индекс позиции в строке.</param>
		/// <returns>Массив <see cref="CodeRegionSearchResult"/> найденных областей или пустой массив, если совпадений найдено не было.</returns>
		public CodeRegionSearchResult[] GetRegions(int position)
		{
			List<CodeRegionSearchResult> results = new List<CodeRegionSearchResult>();
			CodeRegion[] items;

			// Комментарии
			items = SingleLineComments.GetRegions(position);
			// Results follow the same priority order as GetRegion, so the first element matches
			// what GetRegion returns.
			getRegionsAddToResults(results, items, CodeRegionType.SingleLineComment);

			items = MultiLineComments.GetRegions(position);
			getRegionsAddToResults(results, items, CodeRegionType.MultiLineComment);

			// Строки
			items = Quotes.GetRegions(position);
			getRegionsAddToResults(results, items, CodeRegionType.Quote);

			// Прочее
			items = Scopes.GetRegions(position);
			getRegionsAddToResults(results, items, CodeRegionType.Scope);

			return results.ToArray();
		}

		/// <summary>
		/// Очищает все коллекции текущего экземпляра <see cref="CodeCheckerRegions"/>.
		/// </summary>
		public void Clear()
		{
			// Throws on a read-only instance before any collection is touched, so nothing is
			// cleared partly.
			CheckReadOnly();
			SingleLineComments.Clear();
			MultiLineComments.Clear();
			Quotes.Clear();
			Scopes.Clear();
		}
	}
}
