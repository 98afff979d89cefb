using System.Diagnostics.Contracts;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;

namespace Ralsavel.Core.Models
{
    /// <summary>
    /// Класс, содержащий методы расширения для контейнера объектов модели.
    /// </summary>
    public static class ModelContainerExtension
    {

        #region Дочерние объекты


        /// <summary>
        /// Возвращает перечисление хранящихся дочерних объектов модели.
        /// </summary>
        /// <param name="instance">Экземпляр объекта, дочерние объекты которого необходимо получить.</param>
        /// <returns>Перечисление с дочерними объектами модели.</returns>
        public static IEnumerable<object> GetChildren(this IModelContainerExtension instance)
        {
            // The instance must be non-null; the overloads without a filter take no filter
            // argument at all.
            Contract.Requires(
                instance != null
            );

            return default(IEnumerable<object>);
        }


        /// <summary>
        /// Возвращает перечисление дочерних объектов модели,
        /// которые удовлетворяют условиям фильтра.
        /// </summary>
        /// <param name="instance">Экземпляр объекта, дочерние объекты которого необходимо получить.</param>
        /// <param name="objectFilter">Фильтр объектов.</param>
        /// <returns>Перечисление с дочерними объектами модели.</returns>
        public static IEnumerable<object> GetChildren(this IModelContainerExtension instance, ModelObjectFilter objectFilter)
        {
            // Only the instance is constrained, and objectFilter carries no null contract in this
            // overload.
            Contract.Requires(
                instance != null
            );

            return default(IEnumerable<object>);
        }


        /// <summary>
        /// Возвращает перечисление всех дочерних объектов модели.
        /// </summary>
        /// <param name="instance">Экземпляр объекта, дочерние объекты которого необходимо получить.</param>
        /// <returns>Перечисление с дочерними объектами модели.</returns>
        public static IEnumerable<object> GetNestedChildren(this IModelContainerExtension instance)
        {
            // The nested variant differs from GetChildren by also covering children that sit
            // inside other children.
            Contract.Requires(
                instance != null
            );

            return default(IEnumerable<object>);
        }


        /// <summary>
        /// Возвращает перечисление всех дочерних объектов модели,
        /// которые удовлетворяют условиям фильтра.
        /// </summary>
        /// <param name="instance">Экземпляр объекта, дочерние объекты которого необходимо получить.</param>
        /// <param name="objectFilter">Фильтр объектов.</param>
        /// <returns>Перечисление с дочерними объектами модели.</returns>
        public static IEnumerable<object> GetNestedChildren(this IModelContainerExtension instance, ModelObjectFilter objectFilter)
        {
            // Only the instance is constrained; the filter may be passed as null as far as the
            // contract is concerned.
            Contract.Requires(
                instance != null
            );

            return default(IEnumerable<object>);
        }


        #endregion
    }
}
