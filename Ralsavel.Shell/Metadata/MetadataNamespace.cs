/*
 * A named namespace node in the metadata tree that stores items and child namespaces through its
 * ShellMetadata base; its name is checked with MetadataRules.ValidateName before it is kept.
 */
using System;
using System.Collections.Generic;

using Ralsavel.Shared.Rules;

namespace Ralsavel.Shell.Metadata
{
    [Serializable]
    public sealed class MetadataNamespace : ShellMetadata, IMetadataItem, IMetadataInfoContainer
    {
        #region Interface

        private readonly string name;

        public string Name { get { return name; } }

        internal MetadataNamespace(string name, IMetadataInfoProvider infoProvider, IEnumerable<MetadataItem> items = null,
            IEnumerable<MetadataNamespace> namespaces = null)
            : base(infoProvider, items, namespaces)
        {
            MetadataRules.ValidateName(name);
            this.name = name;
        }
        
        #endregion
    }
}
