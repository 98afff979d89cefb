/*
 * Lazily yields the component itself and then, only if it is composite, all of its descendants in
 * depth-first pre-order. Nothing runs until the result is enumerated, and a leaf yields just
 * itself.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Ralsavel.ObjectModel.Extensions
{
    public static class ComponentExtensions
    {
        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures",
            Justification =
                "I think that nested generic type significantly more suitable this way, " +
                    "than generic method with three type parameters.")]
        public static IEnumerable<T> GetSelfAndDescendants<T>(this T component)
            where T : IComponent<T, IEnumerable<T>>
        {
            yield return component;
            if (component.IsComposite)
            {
                var enumerable = new ComponentDescendantsEnumerable<T>(component);
                foreach (var item in enumerable)
                    yield return item;
            }
        }
    }
}
