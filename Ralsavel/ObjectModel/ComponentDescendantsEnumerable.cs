/*
 * Wraps one component as a sequence that can be enumerated any number of times. Each GetEnumerator
 * call builds a new ComponentDescendantsEnumerator from the stored component, so separate loops
 * share no enumeration state.
 */
using System.Collections;
using System.Collections.Generic;

namespace Ralsavel.ObjectModel
{
    internal sealed class ComponentDescendantsEnumerable<TComponent> : IEnumerable<TComponent>
        where TComponent : IComponent<TComponent, IEnumerable<TComponent>>
    {
        private readonly TComponent component;

        public ComponentDescendantsEnumerable(TComponent component)
        {
            this.component = component;
        }

        #region GetEnumerator.

        public IEnumerator<TComponent> GetEnumerator()
        {
            IEnumerator<TComponent> result = null;
            IEnumerator<TComponent> enumerator = null;
            try
            {
                // The local is cleared once the enumerator is handed to result, so the finally
                // block disposes only an enumerator that was created but never returned.
                enumerator = new ComponentDescendantsEnumerator<TComponent>(component);
                result = enumerator;
                enumerator = null;
            }
            finally
            {
                if (enumerator != null)
                    enumerator.Dispose();
            }

            return result;
        }

        #endregion

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
