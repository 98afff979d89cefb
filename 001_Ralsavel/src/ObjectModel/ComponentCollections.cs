/*
 * Declares, for each component type, a nested static holder whose field keeps an
 * ItemsNotSupportedList as an empty, read-only sequence of that type.
 */
using System.Collections.Generic;

namespace Ralsavel.ObjectModel
{
    public static class ComponentCollections<TComponent>
        where TComponent : IComponent<TComponent, IEnumerable<TComponent>>
    {
        private static class emptyEnumerableCreator
        {
            private static readonly IEnumerable<TComponent>
                instance = new ItemsNotSupportedList<TComponent>();
        }
    }
}
