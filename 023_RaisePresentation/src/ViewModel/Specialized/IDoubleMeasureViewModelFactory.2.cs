using System;
using System.Diagnostics.Contracts;
using Raise.ObjectModel;
using Raise.Presentation.Localization;

namespace Raise.Presentation.ViewModel.Specialized
{
    /// <summary>
    /// Предоставляет методы для создания моделей представления;
    /// для измерений <see cref="IDoubleMeasureViewModel" />.
    /// </summary>
    /// <typeparam name="TMeasure">
    /// Тип измерений <see cref="IMeasure{T}" />, для которого создаются модели представления.
    /// </typeparam>
    [ContractClass(typeof(IDoubleMeasureViewModelFactoryContract))]
    public interface IDoubleMeasureViewModelFactory<TMeasure> : ILocalizable
        where TMeasure : IMeasure<Double>
    {
        /// <summary>
        /// Создает и возвращает новую модель представления для указанных измерений.
        /// </summary>
        /// <param name="measure">
        /// Измерения <see cref="IMeasure{T}" />, для которых нужно создать модель представления.
        /// </param>
        /// <returns>
        /// Модель представления измерений типа <see cref="DoubleMeasureViewModel{TMeasure}" />.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// Значение параметра <paramref name="measure" /> равно <see langword="null" />.
        /// </exception>
        DoubleMeasureViewModel<TMeasure> CreateViewModel(TMeasure measure);
    }
}
