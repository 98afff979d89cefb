using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;

namespace Ralsavel.Core.Models
{
    /// <summary>
    /// Перечисление дочерних объектов модели заданного объекта, включая 
    /// дочерние объекты, входящие в состав других дочерних объектов.
    /// </summary>
    internal sealed class ModelNestedChildrenEnumerable : IEnumerable<object>
    {
        readonly object instance;
        readonly ModelObjectFilter objectFilter;


        internal ModelNestedChildrenEnumerable(object instance, ModelObjectFilter objectFilter)
        {
            // Only the instance is constrained; the filter is not checked.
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
            // This body returns the default value, so callers get a null enumerator.
            return default(IEnumerator<object>);
        }


        IEnumerator IEnumerable.GetEnumerator()
        {
            return default(IEnumerator);
        }
    }
}
