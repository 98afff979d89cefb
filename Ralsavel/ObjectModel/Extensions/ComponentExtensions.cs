using System;
using System.Collections.Generic;

namespace Ralsavel.ObjectModel.Extensions
{
    /// <summary>
    /// Предоставляет методы расширения для компонентов.
    /// </summary>
    public static class ComponentExtensions
    {
        /// <summary>
        /// Получить композитный перечисляемый список всех дочерних
        /// компонентов рекурсивно.
        /// </summary>
        /// <param name="component">Компонент, для
        /// которого получить все дочерние компоненты.</param>
        /// <exception cref="ArgumentNullException"><paramref name="component"/> равен <c>null</c>.</exception>
        /// <returns>Композитный перечисляемый список всех дочерних
        /// компонентов рекурсивно.</returns>
        public static IEnumerable<T> GetDescendants<T>(this T component)
            where T : IComponent<T, IEnumerable<T>>
        {
            // The check runs when the method is called, because this method does not use yield.
            if (component == null) throw new ArgumentNullException(nameof(component));

            return new ComponentDescendantsEnumerable<T>(component);
        }

        /// <summary>
        /// Получить композитный перечисляемый список всех дочерних
        /// компонентов рекурсивно, включая текущий.
        /// </summary>
        /// <param name="component">Компонент, для
        /// которого получить все дочерние компоненты.</param>
        /// <exception cref="ArgumentNullException"><paramref name="component"/> равен <c>null</c>.</exception>
        /// <returns>Композитный перечисляемый список всех дочерних
        /// компонентов рекурсивно.</returns>
        public static IEnumerable<T> GetSelfAndDescendants<T>(this T component)
            where T : IComponent<T, IEnumerable<T>>
        {
            // This method uses yield, so this check is deferred until the first MoveNext, not done
            // at the call.
            if (component == null) throw new ArgumentNullException(nameof(component));

            var descendantComponents = new ComponentDescendantsEnumerable<T>(component);

            // The component itself comes first, then its descendants in the order the nested
            // enumerable gives them.
            yield return component;

            foreach (var descendant in descendantComponents)
            {
                yield return descendant;
            }
        }
    }
}
