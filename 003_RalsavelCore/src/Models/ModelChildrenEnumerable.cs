/*
 * Presents a root object and a ModelObjectFilter as an IEnumerable<object> of the root's model
 * children, exposing both the generic and the non-generic enumerator; only the root object is
 * required to be non-null.
 */
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;

namespace Ralsavel.Core.Models
{
    /// <summary>
    /// Перечисление дочерних объектов модели заданного объекта.
    /// </summary>
    internal sealed class ModelChildrenEnumerable : IEnumerable<object>
    {
        readonly object instance;
        readonly ModelObjectFilter objectFilter;


        internal ModelChildrenEnumerable(object instance, ModelObjectFilter objectFilter)
        {
            // A null root breaks the contract, while objectFilter carries no such requirement.
            Contract.Requires(
                instance != null
            );
        }


        /// <summary>
        /// Возвращает перечислитель объекта, который перебирает элементы массива.
        /// </summary>
        /// <returns>Объект-перечислитель.</returns>
        [SuppressMessage("Microsoft.Reliability", "CA2000:Ликвидировать объекты перед потерей области")]
        public IEnumerator<object> GetEnumerator()
        {
            return default(IEnumerator<object>);
        }


        /// <summary>
        /// Non-generic form of GetEnumerator, used by code that enumerates through the untyped
        /// IEnumerable interface.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return default(IEnumerator);
        }
    }
}
