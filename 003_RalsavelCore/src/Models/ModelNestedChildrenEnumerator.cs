/*
 * Enumerates the model children of an object, including children that sit inside other children,
 * by keeping a stack of ModelChildrenEnumerator objects together with the current item and the
 * filter. The constructor takes the root object and the filter, and MoveNext, Current, Reset and
 * Dispose form the usual IEnumerator<object> cycle over that stack.
 */
using System.Collections.Generic;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;

namespace Ralsavel.Core.Models
{
    /// <summary>
    /// Класс-перечислитель дочерних объектов модели, включая объекты модели
    /// в составе других объектов модели.
    /// </summary>
    internal sealed class ModelNestedChildrenEnumerator : IEnumerator<object>
    {
        /// <summary>
        /// Holds the per-object child enumerators; addEnumeratorForInstance takes the instance for
        /// which one is to be added.
        /// </summary>
        Stack<ModelChildrenEnumerator> childrenEnumerators = new Stack<ModelChildrenEnumerator>();
        object current;
        ModelObjectFilter objectFilter;


        bool filterPassed(object instance)
        {
            Contract.Requires(
                instance != null
            );

            return default(bool);
        }


        [SuppressMessage("Microsoft.Reliability", "CA2000:Ликвидировать объекты перед потерей области")]
        void addEnumeratorForInstance(object instance)
        {
            Contract.Requires(
                instance != null
            );
        }


        bool processNext()
        {
            return default(bool);
        }


        internal ModelNestedChildrenEnumerator(object instance, ModelObjectFilter objectFilter)
        {
            Contract.Requires(
                instance != null
            );

            // Postcondition: once construction ends, the stack holds at least one child
            // enumerator.
            Contract.Ensures(
                childrenEnumerators.Count > 0
            );
        }


        /// <summary>
        /// Возвращает элемент в текущем положении перечислителя.
        /// </summary>
        /// <returns>Элемент в текущем положении перечислителя.</returns>
        public object Current { get { return default(object);} }


        public bool MoveNext()
        {
            return default(bool);
        }


        public void Reset()
        {
        }


        public void Dispose() {
        }
    }
}
