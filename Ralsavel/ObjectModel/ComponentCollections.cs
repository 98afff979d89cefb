/*
 * Hands out shared empty sequences for one component type: an empty enumerable kept in a nested
 * static holder, and an empty collection and an empty list taken from the Singleton instances of
 * ItemsNotSupportedCollection and ItemsNotSupportedList. Each closed TComponent type gets its own
 * set of these static instances.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Ralsavel.ObjectModel
{
	public static class ComponentCollections<TComponent>
		where TComponent : IComponent<TComponent, IEnumerable<TComponent>>
	{
        #region Nested classes

        private static class emptyEnumerableCreator
        {
            private static readonly IEnumerable<TComponent> instance = Enumerable.Empty<TComponent>();

            public static IEnumerable<TComponent> Instance
            {
                get { return instance; }
            }
        }

        #endregion

		public static IEnumerable<TComponent> EmptyEnumerable
		{
            get { return emptyEnumerableCreator.Instance; }
		}

		public static ICollection<TComponent> EmptyCollection
		{
			get { return Singleton<ItemsNotSupportedCollection<TComponent>>.Instance; }
		}

		public static IList<TComponent> EmptyList
		{
			get { return Singleton<ItemsNotSupportedList<TComponent>>.Instance; }
		}
	}
}
