using System;
using System.Diagnostics.Contracts;
using Raise.ObjectModel;
using Raise.Presentation.Localization;
using Raise.Presentation.Names;

namespace Raise.Presentation.ViewModel.Specialized
{
    /// <summary>
    /// Представляет класс модели вида для работы с единицами измерения.
    /// </summary>
    /// <typeparam name="TMeasure">
    /// Тип класса, реализующего интерфейс <see cref="IMeasure{T}"/>, связанный с <see cref="double"/>.
    /// </typeparam>
    public class DoubleMeasureViewModel<TMeasure> : ViewModelBase, ILocalizable, IEquatable<DoubleMeasureViewModel<TMeasure>>
        where TMeasure : IMeasure<double>
    {
        private const string propName = "Name";
        private const string propShortName = "ShortName";

        private readonly TMeasure measure;

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="DoubleMeasureViewModel{TMeasure}"/>.
        /// </summary>
        /// <param name="measure">
        /// Единица измерения.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="measure"/> is <see langword="null"/>.
        /// </exception>
        public DoubleMeasureViewModel(TMeasure measure)
        {
            // The measure is compared and hashed later, so it must not be null.
            if (measure == null) { throw new ArgumentNullException("measure"); }
            Contract.EndContractBlock();

            this.measure = measure;
        }

        /// <summary>
        /// Возвращает единицу измерения.
        /// </summary>
        public TMeasure Measure
        {
            [Pure]
            get { return measure; }
        }


        /// <summary>
        /// Возвращает полное название единицы измерения.
        /// </summary>
        public string Name
        {
            [Pure] get { return measure.Name; }
        }

        /// <summary>
        /// Возвращает краткое название единицы измерения.
        /// </summary>
        public string ShortName
        {
            [Pure] get { return measure.ShortName; }
        }

        /// <summary>
        /// Определяет, равен ли заданный объект текущему объекту.
        /// </summary>
        /// <param name="obj">
        /// Объект, сравниваемый с текущим объектом.
        /// </param>
        /// <returns>
        /// <see langword="true"/> если указанный объект и текущий объект равны; в противном случае — <see langword="false"/>.
        /// </returns>
        [Pure]
        public override bool Equals(object obj)
        {
            if (obj == null) { return false; }
            if (ReferenceEquals(this, obj)) { return true; }
            // Exact type match is required, so a derived view model never equals a base one.
            if (obj.GetType() != GetType()) { return false; }
            return Equals(obj as DoubleMeasureViewModel<TMeasure>);
        }

        /// <summary>
        /// Возвращает хэш-код текущего объекта.
        /// </summary>
        /// <returns>
        /// Хэш-код текущего объекта.
        /// </returns>
        [Pure]
        public override int GetHashCode()
        {
            // The hash comes from the measure alone, which matches Equals: equal objects wrap the
            // same measure.
            return measure.GetHashCode();
        }

        #region ILocalizable Members
        /// <summary>
        /// Обновляет локализуемые текстовые значения объекта.
        /// </summary>
        /// <seealso cref="LocalizationProvider"/>
        public void UpdateLocalization()
        {
            // Raises change notifications so bindings reread the unit names in the new language.
            OnPropertyChanged(propName);
            OnPropertyChanged(propShortName);
        }
        #endregion ILocalizable Members

        #region IEquatable<DoubleMeasureViewModel<TMeasure>> Members
        /// <summary>
        /// Указывает, равен ли текущий объект другому объекту того же типа.
        /// </summary>
        /// <param name="other">
        /// Объект, который нужно сравнить с текущим объектом.
        /// </param>
        /// <returns>
        /// <see langword="true"/>, если текущий объект равен параметру <paramref name="other"/>, в противном случае — <see langword="false"/>.
        /// </returns>
        [Pure]
        public bool Equals(DoubleMeasureViewModel<TMeasure> other)
        {
            if (other == null) { return false; }
            if (ReferenceEquals(this, other)) { return true; }
            if (other.GetType() != GetType()) { return false; }
            // Equality is by identity of the wrapped measure, not by its names.
            return ReferenceEquals(other.measure, this.measure);
        }
        #endregion IEquatable<DoubleMeasureViewModel<TMeasure>> Members
    }
}
