/*
 * Stores named metadata values in a tree: items at this level plus a Namespaces collection of
 * MetadataNamespace children, each of which is itself a ShellMetadata. Qualified names are split
 * by MetadataRules and resolved one level at a time by recursing through getItem and getNamespace.
 * Lookups never create anything, while setting a value or requesting a namespace creates missing
 * levels along the way. Public methods run the inherited access checks before delegating to these
 * private helpers. Setting a null value removes an item, and Include merges another tree into this
 * one.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Diagnostics.CodeAnalysis;

using Ralsavel.Shared.Rules;
using Ralsavel.Shell.Metadata;

namespace Ralsavel.Shell
{
    [Serializable]
    public class ShellMetadata : MetadataCollection<MetadataItem>
    {
        #region Implementation

        /// <summary>
        /// Not serialized, so it is null after deserialization until onDeserialized restores it.
        /// </summary>
        [NonSerialized]
        private IMetadataInfoProvider infoProvider;
        
        [OnDeserialized]
        private void onDeserialized(StreamingContext context)
        {
            // A deserialized instance gets a new DefaultMetadataInfoProvider, not the provider it
            // had before serialization.
            initDefault();
        }

        private void initDefault(IMetadataInfoProvider infoProvider = null)
        {
            this.infoProvider = infoProvider ?? new DefaultMetadataInfoProvider();
        }

        private void ObjectInvariant()
        {
        }

        /// <summary>
        /// Creates a child namespace and adds it to Namespaces; a null provider falls back to this
        /// level's provider, so namespaces created implicitly share their parent's provider.
        /// </summary>
        private MetadataNamespace createNamespace(string name, IMetadataInfoProvider infoProvider)
        {
            var nspace = new MetadataNamespace(name, infoProvider ?? this.infoProvider);
            Namespaces.Add(nspace);
            return nspace;
        }

        /// <summary>
        /// Resolves the level that directly holds the last part of the name, creating missing
        /// levels along the way, then adds a namespace there. If a namespace of that name already
        /// exists, it throws when throwException is set and is returned otherwise; include relies
        /// on that return to merge into existing namespaces.
        /// </summary>
        private MetadataNamespace addNamespace(string name, IMetadataInfoProvider infoProvider, bool throwException = true)
        {
            string itemName;
            var position = getItemPosition(name, out itemName);

            if(position.Namespaces.Contains(itemName))
            {
                if(throwException)
                {
                    throw new RalsavelShellException("MetadataNamespaceAlreadyExists", string.Format("Пространство имен метаданных \"{0}\" уже создано.", name));
                }
                else
                {
                    return position.Namespaces[itemName];
                }
            }

            return position.createNamespace(itemName, infoProvider);
        }

        /// <summary>
        /// Merges metadata into this tree: each item is set through getItem, which overwrites or
        /// creates it, and each source namespace is found or created here with the source's
        /// provider and then merged recursively. Items whose Value is null are only looked up, not
        /// copied.
        /// </summary>
        private void include(ShellMetadata metadata)
        {
            CheckWriteAccess();

            foreach(var item in metadata)
            {
                getItem(item.Name, item.Value);
            }

            foreach(var otherNamespace in metadata.Namespaces)
            {
                var nspace = addNamespace(otherNamespace.Name, otherNamespace.GetInfoProvider(), false);
                nspace.include(otherNamespace);
            }
        }

        /// <summary>
        /// With no namespace part, it returns the local item, overwriting its value when
        /// setValueIfNeccessary is non-null, or creates the item only when a value is given. With a
        /// namespace part, it resolves the rest of the name inside that namespace, creating the
        /// namespace with this level's provider only when a value is given. A null
        /// setValueIfNeccessary therefore makes this a pure lookup that returns null for anything
        /// missing.
        /// </summary>
        private MetadataItem getItem(string name, object setValueIfNeccessary)
        {
            if(name == null)
            {
                throw new ArgumentNullException("name");
            }

            string itemName;
            var itemNamespace = MetadataRules.GetItemNamespace(name, out itemName);

            if(itemNamespace == null)
            {
                if(itemName != null)
                {
                    if(Contains(itemName))
                    {
                        var item = base[itemName];

                        if(setValueIfNeccessary != null)
                        {
                            item.Value = setValueIfNeccessary;
                        }

                        return base[itemName];
                    }
                    else
                    {
                        if(setValueIfNeccessary != null)
                        {
                            var item = new MetadataItem(itemName, setValueIfNeccessary, this);
                            Add(item);
                            return item;
                        }

                        return null;
                    }
                }

                return null;
            }
            else
            {
                if(Namespaces.Contains(itemNamespace))
                {
                    return Namespaces[itemNamespace].getItem(itemName, setValueIfNeccessary);
                }
                else
                {
                    if(setValueIfNeccessary != null)
                    {
                        return createNamespace(itemNamespace, null).getItem(itemName, setValueIfNeccessary);
                    }

                    return null;
                }
            }
        }

        /// <summary>
        /// Same shape as getItem, but for namespaces: a name without a namespace part is a child of
        /// this level. When createNamespaceIfNecessary is set, each missing level on the path is
        /// created, and true is passed down so deeper levels are created too.
        /// </summary>
        private MetadataNamespace getNamespace(string name, bool createNamespaceIfNecessary)
        {
            if(name == null)
            {
                throw new ArgumentNullException("name");
            }

            string itemName;
            var nspaceName = MetadataRules.GetItemNamespace(name, out itemName);

            if(nspaceName == null)
            {
                if(itemName != null)
                {
                    if(Namespaces.Contains(itemName))
                    {
                        return Namespaces[itemName];
                    }
                    else
                    {
                        if(createNamespaceIfNecessary)
                        {
                            return createNamespace(itemName, null);
                        }

                        return null;
                    }
                }

                return null;
            }
            else
            {
                if(Namespaces.Contains(nspaceName))
                {
                    return Namespaces[nspaceName].getNamespace(itemName, createNamespaceIfNecessary);
                }
                else
                {
                    if(createNamespaceIfNecessary)
                    {
                        return createNamespace(nspaceName, null).getNamespace(itemName, true);
                    }

                    return null;
                }
            }
        }

        /// <summary>
        /// Returns the ShellMetadata that directly holds the last part of name and puts that part
        /// in itemName; a name without a namespace part maps to this level. Resolving the path
        /// creates any missing namespaces, so RemoveItem and SetIfUndefined can act on the returned
        /// level directly.
        /// </summary>
        private ShellMetadata getItemPosition(string name, out string itemName)
        {
            if(name == null)
            {
                throw new ArgumentNullException("name");
            }

            var directNamespaceName = MetadataRules.GetItemFullNamespace(name, out itemName);
            ShellMetadata position;

            if(directNamespaceName != null)
            {
                position = getNamespace(directNamespaceName, true);
            }
            else
            {
                position = this;
            }

            return position;
        }

        #endregion
        #region Interface

        public MetadataCollection<MetadataNamespace> Namespaces { get; private set; }
        
        public ShellMetadata(IMetadataInfoProvider infoProvider = null, IEnumerable<MetadataItem> items = null, IEnumerable<MetadataNamespace> namespaces = null)
        {
            // infoProvider is set first because the Namespaces collection below is built with it.
            initDefault(infoProvider);

            if(items != null)
            {
                AddRange(items);
            }

            Namespaces = new MetadataNamespaceCollection(this.infoProvider);

            if(namespaces != null)
            {
                Namespaces.AddRange(namespaces);
            }
        }
        
        public object this[string name]
        {
            get
            {
                // Reading a missing name throws ArgumentException from GetItem; assigning null
                // removes the item.
                return GetItem(name).Value;
            }
            set
            {
                SetItem(name, value);
            }
        }

        public T GetValue<T>(string name)
        {
            // The cast unboxes directly, so the stored type must match T exactly: a value stored
            // as int and read with GetValue<long> throws InvalidCastException.
            return (T)GetItem(name).Value;
        }

        public MetadataItem GetItem(string name)
        {
            CheckReadAccess();

            var metadataItem = getItem(name, null);

            if(metadataItem == null)
            {
                throw new ArgumentException(string.Format("Невозможно найти метаданные по указанному имени \"{0}\".", name), "name");
            }

            return metadataItem;
        }

        public bool TryGetItem(string name, out MetadataItem item)
        {
            CheckReadAccess();

            item = getItem(name, null);

            return item != null;
        }

        public bool ContainsItem(string name)
        {
            CheckReadAccess();

            return getItem(name, null) != null;
        }

        public MetadataNamespace GetNamespace(string name)
        {
            CheckReadAccess();

            var metadataItem = getNamespace(name, false);

            if(metadataItem == null)
            {
                throw new ArgumentException(string.Format("Невозможно найти пространство имен метаданных по указанному имени \"{0}\".", name), "name");
            }

            return metadataItem;
        }

        public bool TryGetNamespace(string name, out MetadataNamespace item)
        {
            CheckReadAccess();

            item = getNamespace(name, false);

            return item != null;
        }

        public bool ContainsNamespace(string name)
        {
            CheckReadAccess();

            var metadataItem = getNamespace(name, false);

            return metadataItem != null;
        }

        /// <summary>
        /// The write check is made on the level that holds the item, not on this one.
        /// </summary>
        public bool RemoveItem(string name)
        {
            string itemName;
            var position = getItemPosition(name, out itemName);

            position.CheckWriteAccess();

            return position.Remove(itemName);
        }

        /// <summary>
        /// A null value means removal and returns null; any other value overwrites or creates the
        /// item, creating missing namespaces on the path.
        /// </summary>
        public MetadataItem SetItem(string name, object value)
        {
            CheckReadWriteAccess();

            if(value != null)
            {
                return getItem(name, value);
            }
            else
            {
                RemoveItem(name);
                return null;
            }
        }

        public MetadataItem SetItem(IMetadataValue value)
        {
            if(value == null)
            {
                throw new ArgumentNullException("value");
            }

            CheckReadWriteAccess();

            return getItem(value.Name, value.Value);
        }
        
        /// <summary>
        /// Adds the item only when the holding level has no item of that name and returns the new
        /// item; when the name exists, the stored value is left alone and null is returned.
        /// </summary>
        public MetadataItem SetIfUndefined(string name, object value)
        {
            string itemName;
            var position = getItemPosition(name, out itemName);

            position.CheckReadWriteAccess();

            if(!position.Contains(itemName))
            {
                var item = new MetadataItem(itemName, value, position);
                position.Add(item);
                return item;
            }

            return null;
        }

        public MetadataItem SetIfUndefined(IMetadataValue value)
        {
            if(value == null)
            {
                throw new ArgumentNullException("value");
            }

            return SetIfUndefined(value.Name, value.Value);
        }

        public MetadataNamespace SetNamespace(string name)
        {
            CheckReadWriteAccess();

            return getNamespace(name, true);
        }

        public MetadataNamespace AddNamespace(string name, IMetadataInfoProvider infoProvider = null)
        {
            CheckReadWriteAccess();

            return addNamespace(name, infoProvider);
        }

        /// <summary>
        /// Creates a DefaultMetadataInfoProvider with the given limit for the new namespace and
        /// hands it back through infoProvider; like the other AddNamespace overloads, it throws if
        /// the namespace already exists.
        /// </summary>
        public MetadataNamespace AddNamespace(string name, int valuesLimit, out IMetadataInfoProvider infoProvider)
        {
            CheckReadWriteAccess();

            infoProvider = new DefaultMetadataInfoProvider(valuesLimit);

            return addNamespace(name, infoProvider);
        }

        public MetadataNamespace AddNamespace(string name, int valuesLimit)
        {
            IMetadataInfoProvider infoProvider;
            return AddNamespace(name, valuesLimit, out infoProvider);
        }

        public void Include(ShellMetadata metadata)
        {
            metadata.CheckReadAccess();

            include(metadata);
        }

        /// <summary>
        /// A zero delta returns without touching the item, so the item need not even exist.
        /// Otherwise the value is read through the indexer, which throws for a missing name or for
        /// a value that is not a boxed int, and the sum is written back: a stored 5 with delta -2
        /// becomes 3.
        /// </summary>
        public void IncrementInt32(string name, int delta = 1)
        {
            if(delta != 0)
            {
                int u = (int)this[name];
                u += delta;
                this[name] = u;
            }
        }

        public void IncrementInt64(string name, long delta = 1)
        {
            if(delta != 0)
            {
                long u = (long)this[name];
                u += delta;
                this[name] = u;
            }
        }

        protected override IMetadataInfoProvider getInfoProvider()
        {
            return infoProvider;
        }

        /// <summary>
        /// Adds the count from Namespaces.LimitValues to the count the base collection reports for
        /// this level's own items.
        /// </summary>
        protected sealed override int limitValues()
        {
            int limitedValuesCount = base.limitValues();
            limitedValuesCount += Namespaces.LimitValues();

            return limitedValuesCount;
        }

        /// <summary>
        /// Rejects any item whose info provider is not the very instance this level uses, so an
        /// item created for one level cannot be inserted into another.
        /// </summary>
        protected sealed override void InsertItem(int index, MetadataItem item)
        {
            if(GetInfoProvider() != item.GetInfoProvider())
            {
                throw new MetadataAccessException("MetadataCannotInsertItem");
            }

            base.InsertItem(index, item);
        }

        public const int WrongValuesLimit = -1;
        public const int UnlimitedValuesCount = 0;
        public const int DontSaveOldValues = 1;

        #endregion

    }

}
