using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;

namespace Ralsavel.ObjectModel
{
    /// <summary>
    /// Composite node whose children are typed by TChildren; the walkers in this library use only
    /// Descendants and IsComposite.
    /// </summary>
    [ContractClass(typeof(IComponentContract))]
    public interface IComponent<T, TChildren>
        where T : IComponent<T, TChildren>
        where TChildren : IEnumerable<T>
    {
        // ReSharper disable once CSharpWarnings::CS1573
        /// <param name="componentDescendant">
        /// A component for which descendants checking will be processed.
        /// </param>
        /// <param name="areDescendantsChecked">
        /// Should descendants existance be checked by recursion
        /// if component have no children, which have nodes-descendants
        /// between each other?
        /// </param>
        /// <returns>
        /// <c>true</c> if given component is a descendant.
        /// </returns>
        [ContractRuntimeIgnored]
        bool IsDescendant(T componentDescendant, bool areDescendantsChecked = false);

        /// <summary>
        /// The direct children enumerated by the walkers; for a leaf they are not read.
        /// </summary>
        TChildren Descendants { get; }

        /// <summary>
        /// The walkers read Descendants only when this is true.
        /// </summary>
        bool IsComposite { get; }
    }
}
