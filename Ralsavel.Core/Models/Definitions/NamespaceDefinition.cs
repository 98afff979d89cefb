/*
 * Builds a sealed NamespaceDefinition from namespace names, either from a sequence or by parsing a
 * string. Both paths go through a DefinitionBuilder, and instances are only created by that
 * builder because the constructor is internal.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Ralsavel.Core.Models.Definitions
{
    [Serializable]
    public sealed class NamespaceDefinition : DefinitionBase
    {
        internal NamespaceDefinition(ReadOnlyCollection<string> namespaces, string definitionString)
            : base(namespaces, definitionString)
        {
        }
        /// <summary>
        /// Rejects a null sequence, adds each namespace to a fresh builder through the inherited
        /// AddNamespaces, and returns the builder's namespace definition.
        /// </summary>
        public static NamespaceDefinition Create(IEnumerable<string> namespaces)
        {
            if (namespaces == null)
            {
                throw new ArgumentNullException("namespaces");
            }
            DefinitionBuilder builder = new DefinitionBuilder();
            AddNamespaces(builder, namespaces);
            return builder.BuildNamespaceDefinition();
        }
        /// <summary>
        /// Strips the global namespace prefix, splits the rest into separate namespace strings, and
        /// delegates to Create. A null string throws ArgumentNullException before any parsing.
        /// </summary>
        public static NamespaceDefinition Parse(string namespaceString)
        {
            if (namespaceString == null)
            {
                throw new ArgumentNullException("namespaceString");
            }
            IEnumerable<string> queryNamespaces = DefinitionBuilder.SplitDefinitions(DefinitionBuilder.RemoveGlobalNamespacePrefix(namespaceString));
            return Create(queryNamespaces);
        }
    }
}
