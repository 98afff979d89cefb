/*
 * Describes a type by its name plus the namespaces that qualify it. Instances come from
 * DefinitionBuilder, either from separate parts (Create) or from one qualified string (Parse),
 * which splits the string and then delegates to Create.
 */
namespace Ralsavel.Core.Models.Definitions
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;

    [Serializable]
    public sealed class TypeDefinition : DefinitionBase
    {
        private readonly string typeName;

        public string TypeName
        {
            get
            {
                return this.typeName;
            }
        }

        internal TypeDefinition(
            string typeName, ReadOnlyCollection<string> namespaces, string definitionString)
            :
            base(namespaces, definitionString)
        {
            this.typeName = typeName;
        }

        public static TypeDefinition Create(string typeName, IEnumerable<string> namespaces = null)
        {
            var builder = new DefinitionBuilder()
            {
                TypeName = typeName
            };
            DefinitionBase.AddNamespaces(builder, namespaces);

            return builder.BuildTypeDefinition();
        }
        
        public static TypeDefinition Parse(string typeString)
        {
            if (typeString == null)
            {
                throw new ArgumentNullException("typeString");
            }

            var parts = DefinitionBuilder.SplitDefinitions(
                DefinitionBuilder.RemoveGlobalNamespacePrefix(typeString));
            // The last split part becomes the type name and all earlier parts become namespaces.
            // For parts [A, B, C] the name is C and the namespaces are A and B. With no parts the
            // name is empty and Take(-1) yields no namespaces.
            var name = parts.Length > 0 ? parts.Last() : string.Empty;
            var namespaces = parts.Take(parts.Length - 1);

            return TypeDefinition.Create(name, namespaces);
        }
    }
}
