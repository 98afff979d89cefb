/*
 * Declares a self-referencing, covariant component contract: each component exposes a children
 * collection of reference type that enumerates components of its own kind, plus an IsComposite
 * flag.
 */
using System;
using System.Collections.Generic;

namespace Ralsavel.ObjectModel
{
    [System.Diagnostics.Contracts.ContractClass(typeof(IComponentContract<,>))]
    public interface IComponent<out TComponent, out TChildrenCollection>
        where TComponent : IComponent<TComponent, TChildrenCollection>
        where TChildrenCollection : class, IEnumerable<TComponent>
    {
        TChildrenCollection Children { get; }

        Boolean IsComposite { get; }
    }
}
