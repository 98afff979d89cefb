/*
 * Contract class that Code Contracts pairs with IComponent; its private constructor keeps it from
 * being instantiated or derived from elsewhere, and its abstract members state no pre- or
 * postconditions.
 */
using System.Collections.Generic;
using System.Diagnostics.Contracts;

namespace Ralsavel.ObjectModel
{
    [ContractClassFor(typeof (IComponent<IComponentContract, IEnumerable<IComponentContract>>))]
    internal abstract class IComponentContract
        : IComponent<IComponentContract, IEnumerable<IComponentContract>>
    {
        private IComponentContract()
        {
        }

        public abstract bool IsDescendant(IComponentContract componentDescendant,
                                          bool areDescendantsChecked = false);

        public abstract IEnumerable<IComponentContract> Descendants { get; }

        public abstract bool IsComposite { get; }
    }
}
