using SelreNor.Raise.ObjectModel;
using SelreNor.Raise.Presentation.Localization;

namespace SelreNor.Raise.Presentation.ViewModel.Specialized
{
    /// <summary>
    /// Представляет класс коллекции представлений <see cref="DoubleMeasureViewModel{TMeasure}"/> с уникальными
    /// ключами в виде единиц измерения, реализующих интерфейс <see cref="IMeasure{T}"/> и связанных с <see cref="double"/>.
    /// </summary>
    /// <typeparam name="TMeasure">
    /// Тип единицы измерения, реализующий интерфейс <see cref="IMeasure{T}"/>, связанный с <see cref="double"/>.
    /// </typeparam>
    /// <seealso cref="DoubleMeasureViewModel{TMeasure}">
    /// </seealso>
    internal sealed class DoubleMeasureViewModelCollection<TMeasure> : NotNullKeyedCollection<TMeasure, DoubleMeasureViewModel<TMeasure>>
        where TMeasure : IMeasure<double>
    {
        #region Constructor
        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="DoubleMeasureViewModelCollection{TMeasure}" />.
        /// </summary>
        public DoubleMeasureViewModelCollection()
        { }
        #endregion Constructor

        /// <summary>
        /// Извлекает из заданного объекта ключ в виде единицы измерения.
        /// </summary>
        /// <param name="item">
        /// The object from which to extract the key.
        /// </param>
        /// <returns>
        /// Извлечённый из заданного объекта ключ в виде единицы измерения.
        /// </returns>
        protected override TMeasure GetKeyForItem(DoubleMeasureViewModel<TMeasure> item)
        {
            // Each measure key can appear at most once; CreateOrGet depends on this.
            return item.Measure;
        }
        
        /// <summary>
        /// Возвращает существующий или создаёт новый экземпляр класса <see cref="DoubleMeasureViewModel{TMeasure}" />,
        /// связанный с заданной единицей измерения.
        /// Создаётся в том случае, если ранее не было создано соответствующего представления.
        /// </summary>
        /// <param name="measure">
        /// Единица измерения.
        /// </param>
        /// <returns>
        /// Существующий или созданный новый экземпляр класса <see cref="DoubleMeasureViewModel{TMeasure}" />,
        /// связанный с заданной единицей измерения.
        /// </returns>
        /// <remarks>
        /// Полученный экземпляр рекомендуется использовать в качестве значений элементов коллекций или связей элементов управления.
        /// </remarks>
        /// <exception cref="System.ArgumentNullException">
        /// <paramref name="measure"/> is <see langword="null"/>.
        /// </exception>
        public DoubleMeasureViewModel<TMeasure> CreateOrGet(TMeasure measure)
        {
            // One view model per measure. A repeated call returns the same instance, so bindings
            // and selections keep a single object for each unit.
            if (Contains(measure)) { return this[measure]; }
            var viewModel = new DoubleMeasureViewModel<TMeasure>(measure);
            Add(viewModel);
            return viewModel;
        }
    }
}
