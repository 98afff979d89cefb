using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;

namespace Ralsavel.Core.Models
{
    /// <summary>
    /// Класс, содержащий информацию об объекте модели.
    /// </summary>
    public sealed class ModelObjectInfo
    {
        readonly ModelClassInfo classInfo;


        /// <summary>
        /// This field is not readonly, so UpdateData can replace it, but the invariant keeps it
        /// non-null.
        /// </summary>
        ModelObjectData data;

        /// <summary>
        /// Экземпляр объекта, который описывается данным классом.
        /// </summary>
        readonly object instance;

        /// <summary>
        /// Возвращает значение свойства.
        /// </summary>
        /// <typeparam name="T">Тип значения, который необходимо возвратить.</typeparam>
        /// <param name="propertyName">Название свойства, значение которого необходимо получить.</param>
        /// <returns>Значение свойства, приведенное к типу <typeparamref name="T" />.</returns>
        public T GetProperty<T>(
            string propertyName
        )
        {
            // A null property name throws ArgumentNullException.
            Contract.Requires<ArgumentNullException>(propertyName != null);

            return default(T);
        }


        /// <summary>
        /// Имя объекта.
        /// </summary>
        string getName()
        {
            return default(string);
        }

        /// <summary>
        /// A null property name throws ArgumentNullException; the value itself is not checked.
        /// </summary>
        public void SetProperty<T>(string propertyName, T value)
        {
            Contract.Requires<ArgumentNullException>(propertyName != null);
        }


        /// <summary>
        /// Определяет, представлен ли объект, на который имеет ссылку объект модели, данными экземпляра класса.
        /// </summary>
        /// <param name="instance">Проверяемый экземпляр объекта.</param>
        /// <returns><see langword="true" />, если представлен, иначе - <see langword="false" />.</returns>
        public bool HasInstanceOf(object instance)
        {
            // A null argument throws ArgumentNullException.
            Contract.Requires<ArgumentNullException>(instance != null);

            return default(bool);
        }


        /// <summary>
        /// Задает информацию класса объекта модели.
        /// </summary>
        void setupData()
        {
        }


        /// <summary>
        /// Выполняет обновление информации о данных объекта модели.
        /// </summary>
        public void UpdateData() { 
        }


        /// <summary>
        /// The instance must be non-null; after construction the class info and the stored instance
        /// are guaranteed to be set.
        /// </summary>
        public ModelObjectInfo(object instance)
        {
            Contract.Requires<ArgumentNullException>(
                    instance != null
            );

            Contract.Ensures(
                    classInfo != null
            );

            Contract.Ensures(
                    this.instance != null
            );
        }


        /// <summary>
        /// The invariant requires data to be non-null after each public call.
        /// </summary>
        [ContractInvariantMethod]
        void ObjectInvariant()
        {
            Contract.Invariant(
                    data != null
            );
        }
    }
}
