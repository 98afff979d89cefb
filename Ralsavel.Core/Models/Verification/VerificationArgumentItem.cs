namespace Ralsavel.Core.Models.Verification
{
  /// <summary>
  /// Представляет аргумент проверки, содержащий информацию и внутренние аргументы проверяемого объекта.
  /// </summary>
  internal sealed class VerificationArgumentItem
  {
		/// <summary>
		/// Информация проверяемого аргумента.
		/// </summary>
		private readonly VerificationInfoItem info;

		/// <summary>
		/// Коллекция внутренних аргументов проверяемого объекта.
		/// </summary>
		private readonly VerificationArguments innerArguments;


		/// <summary>
		/// Возвращает информацию рассматриваемого проверяемого аргумента.
		/// </summary>
		public VerificationInfoItem Info
		{
			get { return info; }
		}

		/// <summary>
		/// Возвращает коллекцию внутренних аргументов проверяемого объекта.
		/// </summary>
		public VerificationArguments InnerArguments
		{
			get { return innerArguments; }
		}

		/// <summary>
		/// Возвращает значение логического типа, указывающее, содержит ли текущий экземпляр внутренние аргументы проверяемого объекта.
		/// </summary>
		public bool HasInnerArguments
		{
			get
			{
				// A null collection means there are no inner arguments; an empty non-null
				// collection still counts as present.
				return InnerArguments != null;
			}
		}


    /// <summary>
    /// Инициализирует новый экземпляр класса <see cref="VerificationArgumentItem"/>.
    /// </summary>
    /// <param name="info">Информация проверяемого аргумента.</param>
    /// <param name="innerArguments">Коллекция внутренних аргументов проверяемого объекта.</param>
    public VerificationArgumentItem(VerificationInfoItem info, VerificationArguments innerArguments)
    {
      this.info = info;
      this.innerArguments = innerArguments;
    }
  }
}
