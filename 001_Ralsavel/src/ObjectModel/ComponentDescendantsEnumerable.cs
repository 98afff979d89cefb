/*
 * Wraps one component so that each foreach over it gets a fresh ComponentDescendantsEnumerator,
 * which walks the component's descendants depth first, in pre-order, without the component itself;
 * several walks over the same wrapper therefore do not share state.
 */
using System.Collections.Generic;
using System.Diagnostics.Contracts;

namespace Ralsavel.ObjectModel
{
    internal sealed class ComponentDescendantsEnumerable<TComponent>
        : IEnumerable<TComponent>
        where TComponent : IComponent<TComponent, IEnumerable<TComponent>>
    {
        private readonly TComponent component;

        public ComponentDescendantsEnumerable(TComponent component)
        {
            Contract.Requires(component != null);

            this.component = component;
        }

        public IEnumerator<TComponent> GetEnumerator()
        {
            return new ComponentDescendantsEnumerator<TComponent>(component);
        }

        System.Collections.IEnumerator
            System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
