using System.Diagnostics.Contracts;
using System.Collections;
using System.Collections.Generic;

namespace Ralsavel.Core.Models
{
    /// <summary>
    /// Класс-перечислитель дочерних объектов модели.
    /// </summary>
    internal sealed class ModelChildrenEnumerator : IEnumerator<object>
    {
        /// <summary>
        /// The instance and filter fields are readonly and can be assigned only in the constructor.
        /// </summary>
        readonly object instance;
        readonly ModelObjectFilter objectFilter;

        readonly IEnumerator<ModelPropertyInfo> propertiesEnumerator;
        /// <summary>
        /// The stack holds the enumerators for nested enumerable values; the most recently pushed
        /// one is processed first.
        /// </summary>
        readonly Stack<IEnumerator> enumeratorStack = new Stack<IEnumerator>();

        object current;

        /// <summary>
        /// This flag records whether the property enumerator has been exhausted, which determines
        /// when pending stack entries remain to be processed.
        /// </summary>
        bool propertiesEnumeratorFinished;


        /// <summary>
        /// Проверяет, проходит ли объект фильтры.
        /// </summary>
        /// <param name="instance">Объект.</param>
        /// <returns><see langword="true" /> - если проходит, иначе - <see langword="false" />.</returns>
        bool filterPassed(object instance)
        {
            // Callers must pass a non-null object; null values are to be excluded before the
            // filter is applied.
            Contract.Requires(
                instance != null
            );

            return default(bool);
        }


        /// <summary>
        /// Определяет, является ли объект перечислимым (<see cref="IEnumerable" />).
        /// </summary>
        /// <param name="obj">Объект, который проверяется.</param>
        /// <returns><see langword="true" /> - если перечислимый, иначе - <see langword="false" />.</returns>
        static bool objIsEnumerable(object obj)
        {
            // The value being tested must be non-null.
            Contract.Requires(
                obj != null
            );

            return default(bool);
        }


        /// <summary>
        /// Обновляет внутренний указатель текущего перечислителя.
        /// </summary>
        /// <returns>Возвращает <see langword="true" />, если указатель успешно передвинут на следующий элемент. <see langword="false" />, если указатель перемещен за конец перечислителя.</returns>
        bool processNext()
        {
            return default(bool);
        }


        /// <summary>
        /// Проверяет объект на соотвествие фильтру.
        /// </summary>
        /// <param name="obj">Объект для обработки.</param>
        /// <returns><see langword="true" />, если объект принимается фильтром, иначе - <see langword="false" />.</returns>
        bool processObj(object obj)
        {
            return default(bool);
        }


        /// <summary>
        /// Обрабатывает перечислитель.
        /// </summary>
        /// <param name="enumerator">Перечислитель, который необходимо переместить.</param>
        /// <returns><see langword="true" />, если был найден подходящий объект модели, иначе - <see langword="false" />.</returns>
        bool processEnumerator(IEnumerator enumerator)
        {
            // The enumerator being advanced must be non-null.
            Contract.Requires(
                enumerator != null
            );

            return default(bool);
        }


        /// <summary>
        /// Обрабатывает текущее свойство перечислителей свойств модели.
        /// </summary>
        bool processProperty()
        {
            return default(bool);
        }


        /// <summary>
        /// Only the instance is constrained at entry.
        /// </summary>
        internal ModelChildrenEnumerator(object instance, ModelObjectFilter objectFilter)
        {
            Contract.Requires(
                instance != null
            );

            // After construction both the property enumerator and the instance are guaranteed to
            // be set.
            Contract.Ensures(
                propertiesEnumerator != null
            );

            Contract.Ensures(
                this.instance != null
            );
        }


        /// <summary>
        /// Возвращает элемент в текущем положении перечислителя.
        /// </summary>
        /// <returns>Элемент в текущем положении перечислителя.</returns>
        public object Current { get { return default(object);} }


        /// <summary>
        /// Перемещает текущий перечислитель на следующий элемент коллекции.
        /// </summary>
        /// <returns><see langword="true" />, если перечислитель успешно перемещен к следующему элементу, <see langword="false" />, если конец перечислителя.</returns>
        public bool MoveNext() { return default(bool);}


        /// <summary>
        /// Устанавливает перечислитель в его начальное положение.
        /// </summary>
        public void Reset() {
        }


        /// <summary>
        /// Освобождает все ресурсы, используемые перечислителем.
        /// </summary>
        public void Dispose() {
        }
    }
}
