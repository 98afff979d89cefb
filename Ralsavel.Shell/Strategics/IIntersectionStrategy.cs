using Ralsavel.ObjectModel;

namespace Ralsavel.Shell.Strategics
{
	/// <summary>
	/// Combines two confidence factors into their intersection.
	/// </summary>
	public interface IIntersectionStrategy : IStrategy
	{
		/// <summary>
		/// Возвращает пересечение двух уровней достоверности.
		/// </summary>
		/// <param name="cf1">Левый входной параметр операции.</param>
		/// <param name="cf2">Правый входной параметр операции.</param>
		/// <returns>Пересечение двух уровней достоверности.</returns>
		ConfidenceFactor Intersection(ConfidenceFactor cf1, ConfidenceFactor cf2);
	}

    /// <summary>
    /// Класс, описывающий операцию определения уровня достоверности
    /// пересечения
    /// </summary>
    public abstract class IntersectionStrategy : ConfidenceStrategyBase, IIntersectionStrategy
    {
        /// <summary>
        /// Goes through GetResult, so inputs and output are normalized around the subclass's
        /// getResult.
        /// </summary>
        public ConfidenceFactor Intersection(ConfidenceFactor cf1, ConfidenceFactor cf2)
        {
            return GetResult(cf1, cf2);
        }

		/// <summary>
		/// Создает экземпляр класса операции пересечения уровней достоверности
		/// </summary>
		/// <param name="name">Имя операции пересечения уровней достоверности</param>
		protected IntersectionStrategy(string name)
			: base(name) {}
    }
}
