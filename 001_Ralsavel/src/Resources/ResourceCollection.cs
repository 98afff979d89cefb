using System;
using System.IO;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Ralsavel.Resources
{
	/// <summary>
	/// Represents resource collection
	/// </summary>
	/// <remarks>Implements <see cref="IManagedEvents"/>, <see cref="IFileUseable"/>, <see cref="IResettable"/>, <see cref="System.ICloneable"/>, <see cref="IDeepCloneable"/>, <see cref="IValueComparable"/> interfaces</remarks>
	public sealed partial class ResourceCollection : MarshalByRefObject, IFileUseable, ISaveable, ILoadable, IResettable, IValueComparable, IDeepCloneable, ICloneable, IDisposable, IManagedEvents
	{
		/// <summary>
		/// Identifier kept as a constant for this collection type.
		/// </summary>
		private const string dirId = "RC";
		#region Generic delegates

		private delegate bool resourceCollectionCycle(ResourceCollection collection, Identifier Id);
		private delegate bool resourceCycle(Resource resource, ResourceCollection collection, Identifier Id);

		#endregion

		#region Resource cycle delegates

		/// <summary>
		/// Shared predicate that accepts every resource, for cycles that need no filtering.
		/// </summary>
		private static resourceCycle anyResource = new resourceCycle(acceptResource);

		private static bool acceptResource(Resource resource, ResourceCollection collection, Identifier key)
		{
			return true;
		}

		/// <summary>
		/// Shared predicate that accepts every sub-collection, for cycles that need no filtering.
		/// </summary>
		private static resourceCollectionCycle anyCollection = new resourceCollectionCycle(acceptCollection);

		private static bool acceptCollection(ResourceCollection collection, Identifier key)
		{
			return true;
		}

		#endregion

		#region Members

		private Dictionary<Identifier, Resource> resources = new Dictionary<Identifier, Resource>();
		private CustomResourceProvider provider = null;
		private ResourceBehaviourProvider behaviour = null;

		private Identifier name;
		private ResourceCollection parent;
		private Dictionary<Identifier, ResourceCollection> collections = new Dictionary<Identifier, ResourceCollection>();

		private bool hiddenFlag, readOnlyFlag, ignoreInnerHiddenCommandFlag, shadowIgnoreInnerHiddenCommandFlag, ignoreReadOnlyCommandFlag,
			ignoreInnerReadOnlyCommandFlag, dontSaveDefaultValueFlag, parentDontSaveDefaultValueFlag, useCrcSaveCheckingFlag, successFlag;
		private long crc;
		private uint length, crcLength;

		private string loadingCollection = null;

		private bool isDisposed = false;

		/// <summary>
		/// Indicates the naming format when <see cref="GetUniqueName(string, int, string)"/> and <see cref="GetUniqueCollectionName(string, int, string)"/> are called. __ - value index
		/// </summary>
		public static string UniqueNamesFormat = "__";

		/// <summary>
		/// Indicates the first number that unique name must have
		/// </summary>
		public static int UniqueNamesFirstNumber = 0;

		#endregion

		#region Private

		/// <summary>
		/// An action is allowed on a resource in two cases. The first is when the resource is
		/// neither read-only nor already carrying IgnoreReadOnlyCommandFlag. The second is when the
		/// caller ignores inner read-only flags and the resource is read-only. A writable resource
		/// whose IgnoreReadOnlyCommandFlag is already true gets false here.
		/// </summary>
		private static bool canApplyResourceAction(Resource resource, bool ignoreInnerReadOnlyCommandFlag)
		{
			return (resource.ReadOnlyFlag == false && resource.IgnoreReadOnlyCommandFlag == false) ||
				(ignoreInnerReadOnlyCommandFlag && resource.ReadOnlyFlag);
		}

		/// <summary>
		/// Same rule as canApplyResourceAction, applied to a sub-collection's own flags.
		/// </summary>
		private static bool canApplyCollectionAction(ResourceCollection collection, bool ignoreInnerReadOnlyCommandFlag)
		{
			return (collection.readOnlyFlag == false && collection.ignoreReadOnlyCommandFlag == false) ||
				(ignoreInnerReadOnlyCommandFlag && collection.readOnlyFlag);
		}

		private bool isUniqueCollection(ResourceCollection collection)
		{
			return isUniqueCollection(collection, true);
		}

		/// <summary>
		/// With seekFromRoot the search covers only this collection's direct children plus this
		/// collection itself. It does not climb to the parent or root, and it does not go deeper
		/// than one level.
		/// </summary>
		private bool isUniqueCollection(ResourceCollection collection, bool seekFromRoot)
		{
			if (seekFromRoot)
			{
				foreach (KeyValuePair<Identifier, ResourceCollection> item in collections)
				{
					if (item.Value.collections.ContainsKey(collection.name))
						return false;
				}
			}

			return !collections.ContainsKey(collection.name);
		}

		private bool isUniqueResource(Resource resource)
		{
			return isUniqueResource(resource, true);
		}

		/// <summary>
		/// Same one-level search as isUniqueCollection, but over resource names.
		/// </summary>
		private bool isUniqueResource(Resource resource, bool seekFromRoot)
		{
			if (seekFromRoot)
			{
				foreach (KeyValuePair<Identifier, ResourceCollection> item in collections)
				{
					if (item.Value.resources.ContainsKey(resource.name))
						return false;
				}
			}

			return !resources.ContainsKey(resource.name);
		}

		private void checkResourceEmpty(string key)
		{
			if (Identifier.IsNullOrEmpty(key))
				throw new ArgumentException(string.Format("Resource key can not be null or empty!"), "key");
		}

		private void checkCollectionEmpty(string collection)
		{
			if (Identifier.IsNullOrEmpty(collection))
				throw new ArgumentException(string.Format("Resource collection name can not be null or empty!"), "collection");
		}

		private void checkResourceExist(Identifier key)
		{
			if (!resources.ContainsKey(key))
				throw new KeyNotFoundException(string.Format("Key '{0}' not found in the resource collection '{1}'.", key, GetFullPath(name)));
		}

		private void checkCollectionExist(Identifier collection)
		{
			if (!collections.ContainsKey(collection))
				throw new ArgumentException(string.Format("Collection '{0}' not found in the resource collection '{1}'.", collection,
					GetFullPath(name)), "collection");
		}

		/// <summary>
		/// Rejects an empty name before the duplicate check, so an empty key never reaches the
		/// dictionary through AddCollection(ResourceCollection).
		/// </summary>
		private void checkCollectionUnique(ResourceCollection collection)
		{
			if (collection.name.IsEmpty)
				throw new ArgumentException(string.Format("Collection name can not be null or empty!"), "collection");
			else if (collections.ContainsKey(collection.name))
				throw new ArgumentException(string.Format("Item '{0}' already exist in the resource collection '{1}'.", collection.name.ToString(),
					GetFullPath(name)), "collection");
		}

		private void throwResourceReadOnly(Resource resource)
		{
			throw new InvalidOperationException(string.Format("Can not remove resource {0} in '{1}' collection: the reason is read-only flags.",
				GetName(resource), GetFullPath(name)));
		}

		private void throwCollectionReadOnly()
		{
			throw new InvalidOperationException(string.Format("Can not remove collection '{0}': the reason is read-only flags.", GetFullPath(name)));
		}

		/// <summary>
		/// Read-only only blocks when IgnoreReadOnlyCommandFlag is off. Inner-ignore flags are not
		/// consulted here.
		/// </summary>
		private bool isCollectionReadOnly()
		{
			return readOnlyFlag && !ignoreReadOnlyCommandFlag;
		}

		private void checkCollectionReadOnly()
		{
			if (isCollectionReadOnly())
				throwCollectionReadOnly();
		}

		/// <summary>
		/// Publishes the shadow value written by load or by the IgnoreInnerHiddenCommandFlag setter
		/// into the flag that lookups actually test.
		/// </summary>
		private void useIgnoreHidden()
		{
			ignoreInnerHiddenCommandFlag = shadowIgnoreInnerHiddenCommandFlag;
		}

		/// <summary>
		/// A resource inherits this collection's effective don't-save-default flag only while its
		/// own flag is still UNDEFINED. An explicitly set value is kept.
		/// </summary>
		private void addResource(Resource resource, Identifier Id)
		{
			if (resource.behaviour.dontSaveDefaultValueFlag == ResourceBehaviour.UNDEFINED)
				resource.ChangeDontSaveDefaultValueFlag(getDontSaveDefaultValueFlag());

			resources.Add(Id, resource);
		}

		private string getFullPath(string id)
		{
			return getSplitPath(id).FullPath;
		}

		/// <summary>
		/// The effective flag is true only when both this collection and its parent chain want
		/// defaults skipped.
		/// </summary>
		private bool getDontSaveDefaultValueFlag()
		{
			return dontSaveDefaultValueFlag && parentDontSaveDefaultValueFlag;
		}

		/// <summary>
		/// A collection may belong to one parent at a time.
		/// </summary>
		private void checkParentNull()
		{
			if (parent != null)
				throw new InvalidOperationException("This collection is appended to another collection!");
		}

		/// <summary>
		/// Order matters here. The behaviour veto comes first, then the cancellable Removing event,
		/// then the dictionary removal and the Removed event. The resource is disposed last, so
		/// Removed handlers still see a live resource.
		/// </summary>
		private bool removeResource(Identifier key, Resource resource)
		{
			if (resource.behaviour.canBeRemoved == false)
				return false;

			ResourceCancelEventArgs e = new ResourceCancelEventArgs(key.Name, resource);
			OnResourceRemoving(e);
			if (e.Cancel)
				return false;

			resources.Remove(key);
			OnResourceRemoved(new ResourceEventArgs(key.Name, resource));

			resource.Dispose();
			return true;
		}

		/// <summary>
		/// Same veto, event and action order as removeResource, but the resource stays in the
		/// collection and is not disposed.
		/// </summary>
		private bool resetResource(Identifier key, Resource resource)
		{
			if (resource.behaviour.canBeReset == false)
				return false;

			ResourceCancelEventArgs e = new ResourceCancelEventArgs(key.Name, resource);
			OnResourceResetting(e);
			if (e.Cancel)
				return false;

			resource.ResetValue();
			OnResourceResetted(new ResourceEventArgs(key.Name, resource));
			return true;
		}
		#endregion

		#region Private path-based
		/// <summary>
		/// Walks the parent links up to the collection that has no parent; this one if it is
		/// already the root.
		/// </summary>
		private ResourceCollection getRootCollection()
		{
			return parent == null ? this : parent.getRootCollection();
		}

		/// <summary>
		/// Follows only the collection part of the path, one segment per nesting level. The list
		/// holds exactly one collection, the last one reached, or is empty when a segment is
		/// missing and throwExceptions is false. An empty collection path yields this collection.
		/// </summary>
		private List<ResourceCollection> getCollections(SplitIdPathResult path, bool throwExceptions)
		{
			ResourceCollection current = this;

			foreach (string item in path.CollectionPath)
			{
				Identifier id = new Identifier(item);
				ResourceCollection collection;
				if (current.collections.TryGetValue(id, out collection))
					current = collection;
				else if (throwExceptions)
					throw new KeyNotFoundException(string.Format("Key '{0}' not found in the resource collection '{1}'.", id.ToString(), current.GetFullPath(id.Name)));
				else
					return new List<ResourceCollection>();
			}

			return new List<ResourceCollection> { current };
		}

		private List<ResourceCollection> getCollections(SplitIdPathResult path)
		{
			return getCollections(path, false);
		}

		/// <summary>
		/// Returns the collection that owns the last path segment, together with that segment's
		/// name. If any collection segment is missing, both outputs are null.
		/// </summary>
		private ResourceCollection getCollection(string id, out string lastName)
		{
			SplitIdPathResult path = getSplitPath(id);
			List<ResourceCollection> collections = getCollections(path);

			if (collections.Count == 1)
			{
				lastName = path.ResourceName;
				return collections[0];
			}

			lastName = null;
			return null;
		}

		private ResourceCollection getLastCollection(string id, out string name)
		{
			SplitIdPathResult path = getSplitPath(id);
			List<ResourceCollection> collections = getCollections(path);

			if (collections.Count == 0)
			{
				name = null;
				return null;
			}

			name = path.ResourceName;
			return collections[0];
		}

		/// <summary>
		/// The id is rebuilt through getParentCollectionPath and split again. The resource is then
		/// looked up by its last segment in the owning collection. Null means either the path or
		/// the resource is missing.
		/// </summary>
		private Resource getResource(string id, out ResourceCollection collection)
		{
			string resName;
			collection = getCollection(getParentCollectionPath(id), out resName);

			if (collection != null)
			{
				Resource resource;
				if (collection.resources.TryGetValue(new Identifier(resName), out resource))
					return resource;
			}

			return null;
		}

		/// <summary>
		/// Only the final segment is created. Every collection before it must already exist,
		/// otherwise null is returned and nothing is added.
		/// </summary>
		private ResourceCollection addCollection(string id)
		{
			string lastName;
			ResourceCollection collection = getLastCollection(id, out lastName);
			if (collection != null)
			{
				ResourceCollection item = new ResourceCollection(lastName);
				collection.AddCollection(item);
				return item;
			}

			return null;
		}

		/// <summary>
		/// Unlike getCollections, a missing segment does not stop the walk. The code asks
		/// GetInheritedCollection for a match and uses a clone attached under the current
		/// collection. When no inherited collection exists, TryGetValue has already set collection
		/// to null, and the walk stops with that null as the result.
		/// </summary>
		private ResourceCollection getCollectionExtend(string id, out string lastName)
		{
			SplitIdPathResult path = getSplitPath(id);

			ResourceCollection c = this;
			ResourceCollection collection = c;
			ResourceCollection parent;

			foreach (string item in path.CollectionPath)
			{
				Identifier colId = new Identifier(item);

				if (c.collections.TryGetValue(colId, out collection) == false)
				{
					parent = GetInheritedCollection(colId);

					if (parent != null)
						collection = parent.clone(c);
				}

				c = collection;
				if (c == null)
					break;
			}

			lastName = path.ResourceName;

			return collection;
		}

		/// <summary>
		/// Same as getResource but resolves through inherited collections. resName is returned even
		/// when no resource is found, so callers can create it.
		/// </summary>
		private Resource getResourceExtend(string id, out ResourceCollection collection, out string resName)
		{
			string _resName;
			collection = getCollectionExtend(getParentCollectionPath(id), out _resName);
			resName = _resName;

			if (collection != null)
			{
				Resource resource;
				if (collection.resources.TryGetValue(new Identifier(_resName), out resource))
					return resource;
			}

			return null;
		}

		private SplitIdPathResult getSplitPath(string id)
		{
			return SplitIdPath(id);
		}

		#endregion

		#region Managed Cycle

		/// <summary>
		/// Applies the action to the resource the path names. When isMasked is set and the last
		/// segment is a wildcard, it applies the action to every resource whose name matches.
		/// result becomes true if at least one invocation reports success.
		/// </summary>
		private bool resourceDoSmth(string id, resourceCycle action, bool ignoreHidden, bool isPathMasked, bool isMasked)
		{
			SplitIdPathResult path = getSplitPath(id);
			bool result = false;

			foreach (ResourceCollection collection in getCollections(path))
			{
				// A hidden collection is skipped unless the caller or this collection asks to
				// ignore hidden flags. This collection itself is never skipped, even when hidden.
				if (collection != this && collection.hiddenFlag && !(ignoreHidden || ignoreInnerHiddenCommandFlag))
					continue;

				if (isMasked && path.IsResourceNameMasked)
				{
					// Keys are copied first because the action may remove resources, which would
					// invalidate a live dictionary enumerator.
					foreach (Identifier item in new List<Identifier>(collection.resources.Keys))
						result = collection.CycleResource(result, item, action, (ResourceWildcardMask)path.ResourceName, ignoreHidden);
				}
				else
				{
					Resource resource;
					if (collection.resources.TryGetValue(path.ResourceId, out resource) && action.Invoke(resource, collection, path.ResourceId))
						result = true;
				}
			}

			return result;
		}

		/// <summary>
		/// Plain lookup: no hidden override and no wildcard expansion.
		/// </summary>
		private bool resourceDoSmth(string id, resourceCycle action)
		{
			return resourceDoSmth(id, action, false, false, false);
		}

		/// <summary>
		/// Collection counterpart of resourceDoSmth, with the same hidden-skip and wildcard rules
		/// applied to sub-collections.
		/// </summary>
		private bool collectionDoSmth(string id, resourceCollectionCycle action, bool ignoreHidden, bool isPathMasked, bool isMasked)
		{
			SplitIdPathResult path = getSplitPath(id);
			bool result = false;

			foreach (ResourceCollection collection in getCollections(path))
			{
				if (collection != this && collection.hiddenFlag && !(ignoreHidden || ignoreInnerHiddenCommandFlag))
					continue;

				if (isMasked && path.IsResourceNameMasked)
				{
					// Copied for the same reason as the resource keys: the action may remove
					// sub-collections.
					foreach (Identifier item in new List<Identifier>(collection.collections.Keys))
						result = collection.CycleResourceCollection(result, item, action, (ResourceWildcardMask)path.ResourceName, ignoreHidden);
				}
				else
				{
					ResourceCollection coll;
					if (collection.collections.TryGetValue(path.ResourceId, out coll) && action.Invoke(coll, path.ResourceId))
						result = true;
				}
			}

			return result;
		}

		private bool collectionDoSmth(string id, resourceCollectionCycle action)
		{
			return collectionDoSmth(id, action, false, false, false);
		}

		#endregion

		#region Loading/Saving

		/// <summary>
		/// Field order must mirror save: name, read-only, inner-hidden, don't-save-default, then
		/// the resource body.
		/// </summary>
		private void load(BinaryReader reader)
		{
			name = _IO.For.ResourceCollection.ReadName(reader);
			readOnlyFlag = reader.ReadBoolean();
			// With CRC checking enabled, inner hidden flags are forced to be ignored after load,
			// whatever the stream says.
			shadowIgnoreInnerHiddenCommandFlag = reader.ReadBoolean() || useCrcSaveCheckingFlag;
			dontSaveDefaultValueFlag = reader.ReadBoolean();

			// The stored flag is narrowed to the effective value, so a child whose parent chain
			// disagrees loads it as false.
			dontSaveDefaultValueFlag = getDontSaveDefaultValueFlag();
			// Copies the shadow flag into the live flag before the body loads, so loading sees the
			// final hidden setting.
			useIgnoreHidden();

			_IO.For.ResourceCollection.LoadResources(this, this, reader);
		}

		/// <summary>
		/// Field order must mirror load. The root is passed so nested writers can reach root-level
		/// events and settings. The last argument is true when defaults must be written.
		/// </summary>
		private void save(BinaryWriter writer)
		{
			_IO.For.ResourceCollection.WriteName(this.name, writer);
			writer.Write(readOnlyFlag);
			writer.Write(ignoreInnerHiddenCommandFlag);
			writer.Write(dontSaveDefaultValueFlag);

			_IO.For.ResourceCollection.SaveResources(getRootCollection(), this, writer, !dontSaveDefaultValueFlag);
		}

		#endregion

		/// <summary>
		/// Updates custom provider, resource behaviours and resources in this collection
		/// </summary>
		private void update(bool updateProviders, bool updateBehaviours)
		{
			// The Updating event is raised but its Cancel is never read.
			OnResourcesUpdating(new System.ComponentModel.CancelEventArgs());

			if (updateProviders)
			{
				foreach (KeyValuePair<Identifier, Resource> item in resources)
					item.Value.UpdateCustomProvider();

				foreach (KeyValuePair<Identifier, ResourceCollection> item in collections)
					item.Value.update(updateProviders, updateBehaviours);
			}

			if (updateBehaviours)
			{
				// Writes the collection path to the debug output on each behaviour pass.
				System.Diagnostics.Debug.WriteLine(GetFullPath(name));

				foreach (KeyValuePair<Identifier, Resource> item in resources)
					item.Value.UpdateResourceBehaviour();

				foreach (KeyValuePair<Identifier, ResourceCollection> item in collections)
					item.Value.update(updateProviders, updateBehaviours);
			}

			OnResourcesUpdated(EventArgs.Empty);
		}

		/// <summary>
		/// Replaces every "__" in the format with the counter and tries successive numbers until
		/// the name is free in the given dictionary. A name that is already free is returned
		/// unchanged. The result is the format text alone and does not include the original name.
		/// For example, with format "Item__", firstNum 2 and "Item", "Item2" taken, the loop
		/// returns "Item3".
		/// </summary>
		private string getUniqueName<TValue>(string itemName, int firstNum, string format, IDictionary<Identifier, TValue> dictionary)
		{
			// An empty name short-circuits to empty, with no lookup.
			if (itemName == string.Empty)
				return string.Empty;

			while (dictionary.ContainsKey(itemName))
			{
				itemName = format.Replace("__", firstNum.ToString());
				++firstNum;
			}

			return itemName;
		}

		/// <summary>
		/// Uses the dictionary indexer on purpose, so a missing name throws KeyNotFoundException
		/// instead of returning null.
		/// </summary>
		private ResourceCollection getCollectionForUnique(string id)
		{
			ResourceCollection coll = getCollection(id, out string name);
			Identifier fName = new Identifier(name);

			return coll == null ? this.collections[fName] : coll.collections[fName];
		}

		/// <summary>
		/// Rejoins the collection path and the last segment with the first separator character,
		/// giving a normalised form of the input id.
		/// </summary>
		private string getParentCollectionPath(string id)
		{
			SplitIdPathResult path = getSplitPath(id);
			return string.Concat(path.CollectionId.Path, Separator[0], path.ResourceId.ToString());
		}

		/// <remarks>As here is <see cref="EventHandler"/>, it can not be null</remarks>
		private LoadObjectCancelEventArgs getParentEventArgs(LoadObjectCancelEventArgs e)
		{
			return parent == null ? e : new LoadObjectCancelEventArgs(e.Stream, e.Name, e.GetType(), e.ResourceCollection, e.DataCollectionFlag,
				(LoadObjectCancelEventArgs)parent.getParentEventArgs(e));
		}

		/// <remarks>As here is <see cref="EventHandler"/>, it can not be null</remarks>
		private LoadResourceEventArgs getParentEventArgs(LoadResourceEventArgs e)
		{
			return parent == null ? e : new LoadResourceEventArgs(e.Name, e.Resource, e.ResourceCollection,
				(LoadResourceEventArgs)parent.getParentEventArgs(e));
		}

		/// <remarks>As here is <see cref="EventHandler"/>, it can not be null</remarks>
		private LoadCollectionEventArgs getParentEventArgs(LoadCollectionEventArgs e)
		{
			return parent == null ? e : new LoadCollectionEventArgs(e.Name, e.Collection, e.ResourceCollection,
				(LoadCollectionEventArgs)parent.getParentEventArgs(e));
		}

		/// <remarks>As here is <see cref="EventHandler"/>, it can not be null</remarks>
		private SaveResourceCancelEventArgs getParentEventArgs(SaveResourceCancelEventArgs e)
		{
			return parent == null ? e : new SaveResourceCancelEventArgs(e.Name, e.Resource, e.ResourceCollection,
				(SaveResourceCancelEventArgs)parent.getParentEventArgs(e));
		}

		/// <remarks>As here is <see cref="EventHandler"/>, it can not be null</remarks>
		private SaveCollectionCancelEventArgs getParentEventArgs(SaveCollectionCancelEventArgs e)
		{
			return parent == null ? e : new SaveCollectionCancelEventArgs(e.Name, e.Collection, e.ResourceCollection,
				(SaveCollectionCancelEventArgs)parent.getParentEventArgs(e));
		}

		/// <remarks>As here is <see cref="EventHandler"/>, it can not be null</remarks>
		private SaveResourceEventArgs getParentEventArgs(SaveResourceEventArgs e)
		{
			return parent == null ? e : new SaveResourceEventArgs(e.Name, e.Resource, e.ResourceCollection,
				(SaveResourceEventArgs)parent.getParentEventArgs(e));
		}

		/// <remarks>As here is <see cref="EventHandler"/>, it can not be null</remarks>
		private SaveCollectionEventArgs getParentEventArgs(SaveCollectionEventArgs e)
		{
			return parent == null ? e : new SaveCollectionEventArgs(e.Name, e.Collection, e.ResourceCollection,
				(SaveCollectionEventArgs)parent.getParentEventArgs(e));
		}

		#region On* methods

		private void CheckDisposed()
		{
			if (isDisposed)
				throw new ObjectDisposedException("Resource collection");
		}

		private void OnNameChanged(EventArgs e)
		{
			if (NameChanged != null)
				NameChanged(this, e);
		}

		private void OnParentChanged(EventArgs e)
		{
			if (ParentChanged != null)
				ParentChanged(this, e);
		}

		private void OnHiddenFlagChanged(EventArgs e)
		{
			if (HiddenFlagChanged != null)
				HiddenFlagChanged(this, e);
		}

		private void OnReadOnlyFlagChanged(EventArgs e)
		{
			if (ReadOnlyFlagChanged != null)
				ReadOnlyFlagChanged(this, e);
		}

		private void OnDontSaveDefaultValueFlagChanged(EventArgs e)
		{
			if (DontSaveDefaultValueFlagChanged != null)
				DontSaveDefaultValueFlagChanged(this, e);
		}

		private void OnParentDontSaveDefaultValueFlagChanged(EventArgs e)
		{
			if (ParentDontSaveDefaultValueFlagChanged != null)
				ParentDontSaveDefaultValueFlagChanged(this, e);
		}

		private void OnCustomProviderChanging(System.ComponentModel.CancelEventArgs e)
		{
			if (CustomProviderChanging != null)
				CustomProviderChanging(this, e);
		}

		private void OnCustomProviderChanged(EventArgs e)
		{
			if (CustomProviderChanged != null)
				CustomProviderChanged(this, e);
		}

		private void OnBehaviourProviderChanging(System.ComponentModel.CancelEventArgs e)
		{
			if (BehaviourProviderChanging != null)
				BehaviourProviderChanging(this, e);
		}

		private void OnBehaviourProviderChanged(EventArgs e)
		{
			if (BehaviourProviderChanged != null)
				BehaviourProviderChanged(this, e);
		}

		private void OnResetting(System.ComponentModel.CancelEventArgs e)
		{
			if (Resetting != null)
				Resetting(this, e);
		}

		private void OnResetted(EventArgs e)
		{
			if (Resetted != null)
				Resetted(this, e);
		}

		private void OnResettingCollections(System.ComponentModel.CancelEventArgs e)
		{
			if (ResettingCollections != null)
				ResettingCollections(this, e);
		}

		private void OnResettedCollections(EventArgs e)
		{
			if (ResettedCollections != null)
				ResettedCollections(this, e);
		}

		private void OnClearing(System.ComponentModel.CancelEventArgs e)
		{
			if (Clearing != null)
				Clearing(this, e);
		}

		private void OnCleared(EventArgs e)
		{
			if (Cleared != null)
				Cleared(this, e);
		}

		private void OnClearingCollections(System.ComponentModel.CancelEventArgs e)
		{
			if (ClearingCollections != null)
				ClearingCollections(this, e);
		}

		private void OnClearedCollections(EventArgs e)
		{
			if (ClearedCollections != null)
				ClearedCollections(this, e);
		}

		private void OnResourceAdding(ResourceCancelEventArgs e)
		{
			if (ResourceAdding != null)
				ResourceAdding(this, e);
		}

		private void OnResourceAdded(ResourceEventArgs e)
		{
			if (ResourceAdded != null)
				ResourceAdded(this, e);
		}

		private void OnResourceRemoving(ResourceCancelEventArgs e)
		{
			if (ResourceRemoving != null)
				ResourceRemoving(this, e);
		}

		private void OnResourceRemoved(ResourceEventArgs e)
		{
			if (ResourceRemoved != null)
				ResourceRemoved(this, e);
		}

		private void OnResourceResetting(ResourceCancelEventArgs e)
		{
			if (ResourceResetting != null)
				ResourceResetting(this, e);
		}

		private void OnResourceResetted(ResourceEventArgs e)
		{
			if (ResourceResetted != null)
				ResourceResetted(this, e);
		}

		private void OnResourceChanging(ResourceCancelEventArgs e)
		{
			if (ResourceChanging != null)
				ResourceChanging(this, e);
		}

		private void OnResourceChanged(ResourceEventArgs e)
		{
			if (ResourceChanged != null)
				ResourceChanged(this, e);
		}

		private void OnResourceCollectionAdding(ResourceCollectionCancelEventArgs e)
		{
			if (ResourceCollectionAdding != null)
				ResourceCollectionAdding(this, e);
		}

		private void OnResourceCollectionAdded(ResourceCollectionEventArgs e)
		{
			if (ResourceCollectionAdded != null)
				ResourceCollectionAdded(this, e);
		}

		private void OnResourceCollectionRemoving(ResourceCollectionCancelEventArgs e)
		{
			if (ResourceCollectionRemoving != null)
				ResourceCollectionRemoving(this, e);
		}

		private void OnResourceCollectionRemoved(ResourceCollectionEventArgs e)
		{
			if (ResourceCollectionRemoved != null)
				ResourceCollectionRemoved(this, e);
		}

		private void OnResourceCollectionResetting(ResourceCollectionCancelEventArgs e)
		{
			if (ResourceCollectionResetting != null)
				ResourceCollectionResetting(this, e);
		}

		private void OnResourceCollectionResetted(ResourceCollectionEventArgs e)
		{
			if (ResourceCollectionResetted != null)
				ResourceCollectionResetted(this, e);
		}

		private void OnResourceCollectionChanging(ResourceCollectionCancelEventArgs e)
		{
			if (ResourceCollectionChanging != null)
				ResourceCollectionChanging(this, e);
		}

		private void OnResourceCollectionChanged(ResourceCollectionEventArgs e)
		{
			if (ResourceCollectionChanged != null)
				ResourceCollectionChanged(this, e);
		}

		private void OnLoading(LoadCancelEventArgs e)
		{
			if (Loading != null)
				Loading(this, e);
		}

		private void OnLoaded(LoadEventArgs e)
		{
			if (Loaded != null)
				Loaded(this, e);
		}

		private void OnSaving(SaveCancelEventArgs e)
		{
			if (Saving != null)
				Saving(this, e);
		}

		private void OnSaved(SaveEventArgs e)
		{
			if (Saved != null)
				Saved(this, e);
		}

		private void OnDisposing(EventArgs e)
		{
			if (Disposing != null)
				Disposing(this, e);
		}

		private void OnDisposed(EventArgs e)
		{
			if (Disposed != null)
				Disposed(this, e);
		}

		private void OnResourcesUpdating(System.ComponentModel.CancelEventArgs e)
		{
			if (ResourcesUpdating != null)
				ResourcesUpdating(this, e);
		}

		private void OnResourcesUpdated(EventArgs e)
		{
			if (ResourcesUpdated != null)
				ResourcesUpdated(this, e);
		}

		private void OnCrcLoadChecking(System.ComponentModel.CancelEventArgs e)
		{
			if (CrcLoadChecking != null)
				CrcLoadChecking(this, e);
		}

		private void OnCrcLoadChecked(EventArgs e)
		{
			if (CrcLoadChecked != null)
				CrcLoadChecked(this, e);
		}

		private void OnCrcSaveChecking(System.ComponentModel.CancelEventArgs e)
		{
			if (CrcSaveChecking != null)
				CrcSaveChecking(this, e);
		}

		private void OnCrcSaveChecked(EventArgs e)
		{
			if (CrcSaveChecked != null)
				CrcSaveChecked(this, e);
		}

		private void OnUseCrcSaveCheckingFlagChanged(EventArgs e)
		{
			if (UseCrcSaveCheckingFlagChanged != null)
				UseCrcSaveCheckingFlagChanged(this, e);
		}

		private void OnResourceLoading(LoadObjectCancelEventArgs e)
		{
			if (ResourceLoading != null)
				ResourceLoading(this, e);
		}

		private void OnResourceCollectionLoading(LoadObjectCancelEventArgs e)
		{
			if (ResourceCollectionLoading != null)
				ResourceCollectionLoading(this, e);
		}

		private void OnResourceLoaded(LoadResourceEventArgs e)
		{
			if (ResourceLoaded != null)
				ResourceLoaded(this, e);
		}

		private void OnResourceCollectionLoaded(LoadCollectionEventArgs e)
		{
			if (ResourceCollectionLoaded != null)
				ResourceCollectionLoaded(this, e);
		}

		private void OnResourceSaving(SaveResourceCancelEventArgs e)
		{
			if (ResourceSaving != null)
				ResourceSaving(this, e);
		}

		private void OnResourceCollectionSaving(SaveCollectionCancelEventArgs e)
		{
			if (ResourceCollectionSaving != null)
				ResourceCollectionSaving(this, e);
		}

		private void OnResourceSaved(SaveResourceEventArgs e)
		{
			if (ResourceSaved != null)
				ResourceSaved(this, e);
		}

		private void OnResourceCollectionSaved(SaveCollectionEventArgs e)
		{
			if (ResourceCollectionSaved != null)
				ResourceCollectionSaved(this, e);
		}

		#endregion

		/// <summary>
		/// With valueOnly, identity-like fields are skipped: name, hidden, ignore-hidden and
		/// ignore-read-only flags, the don't-save flags, providers and parent reference. Read-only,
		/// inner read-only, CRC flag, presence of a parent and contents are still compared. Parents are
		/// not compared recursively, since their contents include the compared collection.
		/// </summary>
		internal bool GetEquals(object obj, bool valueOnly)
		{
			ResourceCollection collection = obj as ResourceCollection;

			return collection != null &&
				(valueOnly || this.name == collection.name) &&
				(valueOnly || this.hiddenFlag == collection.hiddenFlag) &&
				this.readOnlyFlag == collection.readOnlyFlag &&
				(valueOnly || this.ignoreInnerHiddenCommandFlag == collection.ignoreInnerHiddenCommandFlag) &&
				(valueOnly || this.ignoreReadOnlyCommandFlag == collection.ignoreReadOnlyCommandFlag) &&
				this.ignoreInnerReadOnlyCommandFlag == collection.ignoreInnerReadOnlyCommandFlag &&
				(valueOnly || this.dontSaveDefaultValueFlag == collection.dontSaveDefaultValueFlag) &&
				(valueOnly || this.parentDontSaveDefaultValueFlag == collection.parentDontSaveDefaultValueFlag) &&
				this.useCrcSaveCheckingFlag == collection.useCrcSaveCheckingFlag &&
				(valueOnly || this.provider == collection.provider) &&
				(valueOnly || this.behaviour == collection.behaviour) &&
				((valueOnly || this.parent == collection.parent) && ((this.parent == null) == (collection.parent == null))) &&
				this.resources.CompareValues(collection.resources, valueOnly) &&
				this.collections.CompareValues(collection.collections, valueOnly);
		}

		#region Properties

		/// <summary>
		/// Gets a value that indicates whether this collection is disposed
		/// </summary>
		public bool IsDisposed
		{
			get { return isDisposed; }
		}

		/// <summary>
		/// Gets or sets resource collection name. Leave this <code>null</code> or empty for deafult
		/// </summary>
		public string Name
		{
			get { return name.ToString(); }
			set
			{
				// A null or empty name is replaced by Resource.UNKNOWN_NAME, so the name is never
				// empty after this setter.
				if (value == null || value.Length == 0)
					value = Resource.UNKNOWN_NAME;

				name = new Identifier(value);
				OnNameChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// Read-only identifier of this collection
		/// </summary>
		public Identifier Id
		{
			get { return name; }
		}

		/// <summary>
		/// Gets parent <see cref="ResourceCollection"/>
		/// </summary>
		public ResourceCollection Parent
		{
			get { return this.parent; }
			set
			{
				// The parent can be set only once. RemoveCollection and TryRemoveCollection detach
				// a collection, or clear the field, before it can be reattached.
				if (this.parent != null)
					throw new InvalidOperationException("Collection is already appended to another parent. Use RemoveCollection method.");

				this.parent = value;

				// The inherited don't-save flag is recomputed against the new parent. Its change
				// event fires only when the value actually differs.
				if (parentDontSaveDefaultValueFlag != (dontSaveDefaultValueFlag && value.getDontSaveDefaultValueFlag()))
				{
					parentDontSaveDefaultValueFlag = this.dontSaveDefaultValueFlag && value.getDontSaveDefaultValueFlag();
					OnParentDontSaveDefaultValueFlagChanged(EventArgs.Empty);
				}

				OnParentChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// Gets parent collection name
		/// </summary>
		public string ParentName
		{
			// Empty string, not null, for a root collection.
			get { return parent == null ? string.Empty : parent.Name; }
		}

		/// <summary>
		/// Gets or sets a value that determines whether this collection will invoke exceptions
		/// </summary>
		public bool HiddenFlag
		{
			get { return hiddenFlag; }
			set
			{
				if (hiddenFlag != value)
				{
					hiddenFlag = value;
					OnHiddenFlagChanged(EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Gets or sets a value that determines whether this collection can be modified (clearing, adding, changing...). Doesn't effect on Save, Load, ToString, GetEnumerator, GetHashCode and some other methods
		/// </summary>
		public bool ReadOnlyFlag
		{
			get { return readOnlyFlag; }
			set
			{
				if (readOnlyFlag != value)
				{
					readOnlyFlag = value;
					OnReadOnlyFlagChanged(EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Gets or sets a value that determine whether inner <see cref="ResourceCollection"/>'s should (or should not) ignore their own <see cref="HiddenFlag"/>
		/// </summary>
		public bool IgnoreInnerHiddenCommandFlag
		{
			get { return ignoreInnerHiddenCommandFlag; }
			set
			{
				// The shadow copy is always updated so a later load or useIgnoreHidden keeps this
				// choice. HiddenFlagChanged fires only on a false-to-true change.
				shadowIgnoreInnerHiddenCommandFlag = value;

				if (ignoreInnerHiddenCommandFlag == false && value == true)
				{
					ignoreInnerHiddenCommandFlag = value;
					OnHiddenFlagChanged(EventArgs.Empty);
				}
				else
					ignoreInnerHiddenCommandFlag = value;
			}
		}

		/// <summary>
		/// Gets or sets a value that determine whether collection (and subcollections) should ignore <see cref="ReadOnlyFlag"/>
		/// </summary>
		public bool IgnoreReadOnlyCommandFlag
		{
			get { return ignoreReadOnlyCommandFlag; }
			set { ignoreReadOnlyCommandFlag = value; }
		}

		/// <summary>
		/// Gets or sets a value that determine whether inner collections (and subcollections) should (or should not) ignore their ReadOnly
		/// </summary>
		public bool IgnoreInnerReadOnlyCommandFlag
		{
			get { return ignoreInnerReadOnlyCommandFlag; }
			set { ignoreInnerReadOnlyCommandFlag = value; }
		}

		/// <summary>
		/// Gets or sets a value that determine whether <see cref="ResourceCollection.Save(System.IO.BinaryWriter)"/> method should save default value of the resource if it is not changes
		/// </summary>
		/// <remarks><see cref="ResourceCollection.Parent"/> should be <code>not null</code> to return <code>true</code> value</remarks>
		public bool DontSaveDefaultValueFlag
		{
			get { return dontSaveDefaultValueFlag; }
			set
			{
				if (dontSaveDefaultValueFlag != value)
				{
					dontSaveDefaultValueFlag = value;
					OnDontSaveDefaultValueFlagChanged(EventArgs.Empty);

					// Recomputed from the parent chain. A root collection takes its own flag
					// value.
					parentDontSaveDefaultValueFlag = dontSaveDefaultValueFlag && (parent == null || parent.getDontSaveDefaultValueFlag());
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether setting value to <see cref="Resource"/> in this collection will be invoked or not
		/// </summary>
		public bool ParentDontSaveDefaultValueFlag
		{
			get { return parentDontSaveDefaultValueFlag; }
			set
			{
				if (parentDontSaveDefaultValueFlag != value)
				{
					parentDontSaveDefaultValueFlag = value;
					OnParentDontSaveDefaultValueFlagChanged(EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether last <see cref="IFileUseable.Load(System.IO.Stream)"/> invocation is successed or not
		/// </summary>
		public bool SuccessFlag { get { return successFlag; } }

		/// <summary>
		/// Gets or sets resources count in current <see cref="ResourceCollection"/>
		/// </summary>
		public int ResourceCount
		{
			get { return resources.Count; }
		}

		/// <summary>
		/// Gets collection of <see cref="Resource"/> <see cref="Identifier"/>'s possesed in this <see cref="ResourceCollection"/>
		/// </summary>
		public Dictionary<Identifier, Resource>.KeyCollection ResourceKeys
		{
			get { return resources.Keys; }
		}

		/// <summary>
		/// Gets collection of <see cref="Resource"/>'s holded in this <see cref="ResourceCollection"/>
		/// </summary>
		public Dictionary<Identifier, Resource>.ValueCollection Resources
		{
			get { return resources.Values; }
		}

		/// <summary>
		/// Gets or sets resource collections count in current <see cref="ResourceCollection"/>
		/// </summary>
		public int CollectionCount
		{
			get { return collections.Count; }
		}

		/// <summary>
		/// Gets collection of <see cref="ResourceCollection"/> <see cref="Identifier"/>'s possesed in this <see cref="ResourceCollection"/>
		/// </summary>
		public Dictionary<Identifier, ResourceCollection>.KeyCollection CollectionKeys
		{
			get { return collections.Keys; }
		}

		/// <summary>
		/// Gets collection of <see cref="ResourceCollection"/>'s holded in this <see cref="ResourceCollection"/>
		/// </summary>
		public Dictionary<Identifier, ResourceCollection>.ValueCollection Collections
		{
			get { return collections.Values; }
		}

		/// <summary>
		/// Gets or sets a <see cref="CustomResourceProvider"/>, which will be used in the time of save and load
		/// </summary>
		/// <remarks>Using this property cancels <see cref="IsUsingParentCustomProvider"/></remarks>
		public CustomResourceProvider CustomProvider
		{
			get { return provider; }
			set
			{
				// Handlers can veto the change. If they do, the provider is left untouched and no
				// Changed event fires.
				System.ComponentModel.CancelEventArgs e = new System.ComponentModel.CancelEventArgs();
				OnCustomProviderChanging(e);

				if (e.Cancel == false)
				{
					provider = value;

					OnCustomProviderChanged(EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Gets or sets a <see cref="ResourceBehaviourProvider"/>
		/// </summary>
		/// <remarks>Using this property cancels <see cref="IsUsingParentBehaviourProvider"/></remarks>
		public ResourceBehaviourProvider BehaviourProvider
		{
			get { return behaviour; }
			set
			{
				System.ComponentModel.CancelEventArgs e = new System.ComponentModel.CancelEventArgs();
				OnBehaviourProviderChanging(e);

				if (e.Cancel == false)
				{
					behaviour = value;

					OnBehaviourProviderChanged(EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Gets a value indicating whether collection uses parent's <see cref="ResourceCollection.CustomProvider"/>
		/// </summary>
		/// <remarks>If <see cref="ResourceCollection.Parent"/> is <code>null</code>, returns <code>false</code></remarks>
		public bool IsUsingParentCustomProvider
		{
			// True only for a child with no provider of its own. A root without a provider reports
			// false.
			get { return provider == null && parent != null; }
		}

		/// <summary>
		/// Gets a value indicating whether collection uses parent's <see cref="ResourceCollection.BehaviourProvider"/>
		/// </summary>
		/// <remarks>If <see cref="ResourceCollection.Parent"/> is <code>null</code>, returns <code>false</code></remarks>
		public bool IsUsingParentBehaviourProvider
		{
			get { return behaviour == null && parent != null; }
		}

		/// <summary>
		/// Gets a value that indicates whether collection is empty
		/// </summary>
		/// <remarks>Collection is empty if it has not any resources or sub-collections.</remarks>
		public bool IsEmpty
		{
			get { return CollectionCount == 0 && ResourceCount == 0; }
		}

		/// <summary>
		/// Gets or sets a value that determines whether collection would check CRC of the loaded data on loading or not, etc.
		/// </summary>
		public bool UseCrcSaveCheckingFlag
		{
			get { return useCrcSaveCheckingFlag; }
			set
			{
				if (useCrcSaveCheckingFlag != value)
				{
					useCrcSaveCheckingFlag = value;
					OnUseCrcSaveCheckingFlagChanged(EventArgs.Empty);
				}
			}
		}

		///<inheritdoc cref="IFileUseable.CRC"/>
		public long CRC
		{
			get { return this.crc; }
		}

		///<inheritdoc cref="IFileUseable.Length" />
		public uint Length
		{
			get { return this.length; }
		}

		///<inheritdoc cref="IFileUseable.CrcLength" />
		public uint CrcLength { get { return this.crcLength; } }

		/// <summary>
		/// Gets or sets value of the resource by its path
		/// </summary>
		/// <param name="id">Resource path</param>
		[System.Runtime.CompilerServices.IndexerName("Resource")]
		public object this[string id]
		{
			// Throws KeyNotFoundException through Get when the path does not resolve.
			get { return Get(id).Value; }
			// Set returns false instead of throwing when the resource is missing or locked. The
			// indexer setter discards that result.
			set { Set(id, value); }
		}

		#endregion

		#region Current collection's methods

		#region Resources

		/// <summary>
		/// Removes all <see cref="Resource"/>'s from this <see cref="ResourceCollection"/>
		/// </summary>
		public bool Clear()
		{
			CheckDisposed();

			// A read-only collection refuses the whole clear unless it ignores its own read-only
			// flag.
			if (readOnlyFlag && ignoreReadOnlyCommandFlag == false)
				return false;

			// True only when a resource was removed.
			bool result = false;

			if (!result || readOnlyFlag)
			{
				// Iterates over a snapshot because entries are removed from resources during the
				// loop.
				List<KeyValuePair<Identifier, Resource>>.Enumerator emuer = new List<KeyValuePair<Identifier, Resource>>(resources).GetEnumerator();
				while (emuer.MoveNext())
				{
					if (canApplyResourceAction(emuer.Current.Value, ignoreInnerReadOnlyCommandFlag))
					{
						Identifier key = emuer.Current.Key;

						ResourceCancelEventArgs e = new ResourceCancelEventArgs(key.Name, emuer.Current.Value);
						OnResourceRemoving(e);
						if (e.Cancel)
							continue;

						// Resources removed here are not disposed, unlike removeResource, and the
						// behaviour canBeRemoved flag is not consulted.
						resources.Remove(key);
						OnResourceRemoved(new ResourceEventArgs(key.Name, emuer.Current.Value));
						result = true;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Removes all <see cref="ResourceCollection"/>'s from this <see cref="ResourceCollection"/>
		/// </summary>
		public bool ClearCollections()
		{
			CheckDisposed();

			if (readOnlyFlag && ignoreReadOnlyCommandFlag == false)
				return false;

			System.ComponentModel.CancelEventArgs e = new System.ComponentModel.CancelEventArgs();
			OnClearingCollections(e);
			if (e.Cancel)
				return false;

			bool result = false;
			// Snapshot of keys because TryRemoveCollection removes and disposes entries while the
			// loop runs.
			foreach (Identifier key in new List<Identifier>(collections.Keys))
			{
				if (TryRemoveCollection(key.Name))
					result = true;
			}

			OnClearedCollections(EventArgs.Empty);
			return result;
		}

		/// <summary>
		/// Completely clears the current <see cref="ResourceCollection"/> (removes all <see cref="Resource"/>'s and <see cref="ResourceCollection"/>'s from collections)
		/// </summary>
		/// <returns><code>true</code> if something changed, <code>false</code> otherwise</returns>
		public bool ClearAll()
		{
			CheckDisposed();

			// The args are created already cancelled and Cancel is never read afterwards, so
			// Clearing handlers cannot stop the clear.
			OnClearing(new System.ComponentModel.CancelEventArgs(true));

			// The Clear calls here are dictionary extensions that take a
			// ResourceCollectionExtNoHids built over this collection.
			bool res = resources.Clear(new ResourceCollectionExtNoHids(this));
			bool col = collections.Clear(new ResourceCollectionExtNoHids(this));

			OnCleared(EventArgs.Empty);

			return res || col;
		}

		/// <summary>
		/// Adds resource to current <see cref="ResourceCollection"/>
		/// </summary>
		/// <remarks>Resource name must be unique</remarks>
		/// <param name="resource">New resource</param>
		public void Add(Resource resource)
		{
			CheckDisposed();

			if (resource == null)
				throw new ArgumentNullException("resource");

			if (readOnlyFlag && ignoreReadOnlyCommandFlag == false && ignoreInnerReadOnlyCommandFlag == false)
				throwCollectionReadOnly();

			// The dictionary key comes from the resource's own Name, and addResource applies the
			// inherited don't-save flag. A duplicate name throws ArgumentException from
			// Dictionary.Add.
			Identifier name = resource.Name;

			ResourceCancelEventArgs e = new ResourceCancelEventArgs(name.Name, resource);
			OnResourceAdding(e);
			if (e.Cancel)
				return;

			addResource(resource, name);

			OnResourceAdded(new ResourceEventArgs(name.Name, resource));
		}

		/// <summary>
		/// Adds resource to current <see cref="ResourceCollection"/> with custom name
		/// </summary>
		/// <param name="resource">New resource</param>
		/// <param name="id">Actual registry path to resource</param>
		public void Add(Resource resource, string id)
		{
			CheckDisposed();

			if (resource == null)
				throw new ArgumentNullException("resource");

			checkResourceEmpty(id);

			if (readOnlyFlag && ignoreReadOnlyCommandFlag == false && ignoreInnerReadOnlyCommandFlag == false)
				throwCollectionReadOnly();

			Identifier Id = new Identifier(id);

			ResourceCancelEventArgs e = new ResourceCancelEventArgs(Id.Name, resource);
			OnResourceAdding(e);
			if (e.Cancel)
				return;

			// This overload stores the resource directly, so unlike Add(Resource) the inherited
			// don't-save-default flag is not applied. A duplicate id throws from Dictionary.Add.
			resources.Add(Id, resource);

			OnResourceAdded(new ResourceEventArgs(Id.Name, resource));
		}

		/// <summary>
		/// Removes resource from this collection by key
		/// </summary>
		/// <param name="id">Resource path or name (name only if path is valid)</param>
		/// <exception cref="KeyNotFoundException">Resource is not in the collection</exception>
		/// <exception cref="InvalidOperationException">Collection (or this resource) is read-only</exception>
		public void Remove(string id)
		{
			CheckDisposed();

			checkResourceEmpty(id);

			// Only keys in this collection are matched; the id is not split as a path.
			Identifier Id = new Identifier(id);
			checkResourceExist(Id);

			Resource resource = resources[Id];

			// The resource's own read-only flag always blocks removal here, even when inner
			// read-only flags are ignored.
			if ((readOnlyFlag && ignoreReadOnlyCommandFlag == false && ignoreInnerReadOnlyCommandFlag == false) || resource.ReadOnlyFlag)
				throwResourceReadOnly(resource);

			ResourceCancelEventArgs e = new ResourceCancelEventArgs(Id.Name, resource);
			OnResourceRemoving(e);
			if (e.Cancel)
				return;

			// Removed without disposing, unlike TryRemove.
			resources.Remove(Id);
			OnResourceRemoved(new ResourceEventArgs(Id.Name, resource));
		}

		/// <summary>
		/// Removes resource from this collection by key, only if collection has it
		/// </summary>
		/// <param name="id">Resource path or name (name only if path is valid)</param>
		/// <returns><code>false</code> if resource is read-only or cancelled as is not exists, <code>true</code> otherwise</returns>
		public bool TryRemove(string id)
		{
			CheckDisposed();

			if (Identifier.IsNullOrEmpty(id))
				return false;

			// Path-aware and non-throwing. A read-only owning collection, a locked resource, a
			// behaviour veto or a cancelled event all give false.
			return resourceDoSmth(id, (resource, collection, key) =>
			{
				if (collection.isCollectionReadOnly())
					return false;

				if (ResourceCollection.canApplyResourceAction(resource, ignoreInnerReadOnlyCommandFlag))
				{
					// Clears the resource's ignore flag before removal, so a surviving resource,
					// for example after cancellation, ends with the flag off.
					resource.IgnoreReadOnlyCommandFlag = false;
					return collection.removeResource(key, resource);
				}

				return false;
			});
		}

		/// <summary>
		/// Resets resource from this collection by key
		/// </summary>
		/// <param name="id">Resource path</param>
		/// <exception cref="KeyNotFoundException">Resource is not in the collection</exception>
		/// <exception cref="InvalidOperationException">Collection (or this resource) is read-only</exception>
		public void Reset(string id)
		{
			CheckDisposed();

			checkResourceEmpty(id);

			Identifier Id = new Identifier(id);
			checkResourceExist(Id);

			// Reset is refused when the resource's behaviour forbids it, even if the collection is
			// writable.
			if ((readOnlyFlag && ignoreReadOnlyCommandFlag == false && ignoreInnerReadOnlyCommandFlag == false) || resources[Id].Behaviour.canBeReset == false)
				throw new InvalidOperationException("Resource can not be reset!");

			ResourceCancelEventArgs e = new ResourceCancelEventArgs(Id.Name, resources[Id]);
			OnResourceResetting(e);
			if (e.Cancel)
				return;

			resources[Id].ResetValue();
			OnResourceResetted(new ResourceEventArgs(Id.Name, resources[Id]));
		}

		/// <summary>
		/// Resets resource from this collection by key, only if collection has it
		/// </summary>
		/// <param name="id">Resource path</param>
		/// <returns><code>false</code> if resource is read-only or cancelled as is not exists, <code>true</code> otherwise</returns>
		public bool TryReset(string id)
		{
			CheckDisposed();

			if (Identifier.IsNullOrEmpty(id))
				return false;

			return resourceDoSmth(id, (resource, collection, key) =>
			{
				if (collection.isCollectionReadOnly())
					return false;

				// Same read-only rules as TryRemove. The resource ends with
				// IgnoreReadOnlyCommandFlag off.
				if (ResourceCollection.canApplyResourceAction(resource, ignoreInnerReadOnlyCommandFlag))
				{
					resource.IgnoreReadOnlyCommandFlag = false;
					return collection.resetResource(key, resource);
				}

				return false;
			});
		}

		/// <summary>
		/// Gets resource by its path.
		/// </summary>
		/// <param name="id">Resource path (e.g. Layers.NewLayer)</param>
		/// <exception cref="KeyNotFoundException"><paramref name="id"/> not found</exception>
		/// <returns>Resource by key if it is in the collection</returns>
		public Resource Get(string id)
		{
			CheckDisposed();

			ResourceCollection collection;
			// Resolves the full path. Hidden flags are not checked here, so hidden collections are
			// still reachable.
			Resource resource = getResource(id, out collection);

			if (resource == null)
				throw new KeyNotFoundException(string.Format("Key '{0}' not found in the resource collection '{1}'.", id, GetFullPath(name)));

			return resource;
		}

		/// <summary>
		/// Sets resource value
		/// </summary>
		/// <param name="id">Resource path</param>
		/// <param name="value"></param>
		[SuppressMessage("Microsoft.Reliability", "CA2000:Ликвидировать объекты перед потерей области")]
		public bool Set(string id, object value)
		{
			CheckDisposed();

			ResourceCollection collection;
			Resource resource = getResource(id, out collection);

			if (resource != null && ResourceCollection.canApplyResourceAction(resource, ignoreInnerReadOnlyCommandFlag))
			{
				// Events fire on the collection that owns the resource, not on the collection Set
				// was called on. The args carry the full id that was passed in.
				ResourceCancelEventArgs e = new ResourceCancelEventArgs(id, resource);
				collection.OnResourceChanging(e);
				if (e.Cancel)
					return false;

				// The flag is raised so the Value setter accepts the write. It is left set
				// afterwards, which makes canApplyResourceAction report false for later actions
				// until something clears it.
				resource.IgnoreReadOnlyCommandFlag = true;
				resource.Value = value;

				collection.OnResourceChanged(new ResourceEventArgs(id, resource));

				return true;
			}
			else
				return false;
		}

		/// <summary>
		/// Sets resource value and default value
		/// </summary>
		/// <param name="id">Resource path</param>
		/// <param name="value"></param>
		/// <param name="defValue"></param>
		public bool Set(string id, object value, object defValue)
		{
			CheckDisposed();

			ResourceCollection collection;
			Resource resource = getResource(id, out collection);

			if (resource != null && ResourceCollection.canApplyResourceAction(resource, ignoreInnerReadOnlyCommandFlag))
			{
				ResourceCancelEventArgs e = new ResourceCancelEventArgs(id, resource);
				collection.OnResourceChanging(e);
				if (e.Cancel)
					return false;

				// The flag is raised before each property write, so both assignments pass the
				// resource's own read-only check.
				resource.IgnoreReadOnlyCommandFlag = true;
				resource.DefaultValue = defValue;
				resource.IgnoreReadOnlyCommandFlag = true;
				resource.Value = value;

				collection.OnResourceChanged(new ResourceEventArgs(id, resource));

				return true;
			}
			else
				return false;
		}

		/// <summary>
		/// Sets resource default value
		/// </summary>
		/// <param name="id">Resource path</param>
		/// <param name="defValue"></param>
		public bool SetDefault(string id, object defValue)
		{
			CheckDisposed();

			ResourceCollection collection;
			Resource resource = getResource(id, out collection);

			if (resource != null && ResourceCollection.canApplyResourceAction(resource, ignoreInnerReadOnlyCommandFlag))
			{
				ResourceCancelEventArgs e = new ResourceCancelEventArgs(id, resource);
				collection.OnResourceChanging(e);
				if (e.Cancel)
					return false;

				resource.IgnoreReadOnlyCommandFlag = true;
				resource.DefaultValue = defValue;

				collection.OnResourceChanged(new ResourceEventArgs(id, resource));

				return true;
			}
			else
				return false;
		}

		/// <summary>
		/// Sets resource value
		/// </summary>
		/// <param name="id">Resource path</param>
		/// <param name="value"></param>
		public bool SetValue(string id, object value)
		{
			CheckDisposed();

			Resource resource;
			// Looks only in this collection's resources. Unlike Set, it performs no read-only
			// check before writing.
			if (TryGetValueMatch(id, resources, out resource))
			{
				ResourceCancelEventArgs e = new ResourceCancelEventArgs(id, resource);
				OnResourceChanging(e);
				if (e.Cancel)
					return false;

				resource.IgnoreReadOnlyCommandFlag = true;
				resource.Value = value;

				OnResourceChanged(new ResourceEventArgs(id, resource));

				return true;
			}
			else
				return false;
		}

		/// <summary>
		/// Determines whether a specified resource key is exists in the current collection
		/// </summary>
		/// <param name="id">Resource path (e.g. Layers.NewLayer)</param>
		/// <exception cref="ArgumentException"><paramref name="id"/> is empty</exception>
		/// <returns>Whether resource exists in the current collection</returns>
		public bool Has(string id)
		{
			SplitIdPathResult path = getSplitPath(id);

			// A plain name that is not a direct key returns false without walking. A path is
			// always walked.
			if (resources.ContainsKey(path.ResourceId) || path.IsPathEmpty == false)
			{
				List<ResourceCollection> collections = getCollections(path);
				return collections.Count != 0 && collections[0].resources.ContainsKey(path.ResourceId);
			}
			else
				return false;
		}

		#endregion

		#region Collections

		/// <summary>
		/// Adds collection to current <see cref="ResourceCollection"/>
		/// </summary>
		/// <remarks>Collection name must be unique</remarks>
		/// <param name="collection">New collection</param>
		public void AddCollection(ResourceCollection collection)
		{
			CheckDisposed();

			if (collection == null)
				throw new ArgumentNullException("collection");

			if (readOnlyFlag && ignoreReadOnlyCommandFlag == false && ignoreInnerReadOnlyCommandFlag == false)
				throw new InvalidOperationException(string.Format(
					"Can not add a collection to '{0}' collection because it is read-only.", GetFullPath(name)));

			// The Adding event fires before the uniqueness check, so a handler can still rename
			// the collection to avoid a duplicate.
			ResourceCollectionCancelEventArgs e = new ResourceCollectionCancelEventArgs(collection.name.Name, collection);
			OnResourceCollectionAdding(e);
			if (e.Cancel)
				return;

			checkCollectionUnique(collection);

			collections.Add(collection.name, collection);
			collection.Parent = this;

			OnResourceCollectionAdded(new ResourceCollectionEventArgs(collection.name.Name, collection));
		}

		/// <summary>
		/// Adds collection to current <see cref="ResourceCollection"/> with custom name
		/// </summary>
		/// <param name="collection">New collection</param>
		/// <param name="id">Actual registry path to collection</param>
		public void AddCollection(ResourceCollection collection, string id)
		{
			CheckDisposed();

			if (collection == null)
				throw new ArgumentNullException("collection");

			checkResourceEmpty(id);

			if (readOnlyFlag && ignoreReadOnlyCommandFlag == false && ignoreInnerReadOnlyCommandFlag == false)
				throw new InvalidOperationException(string.Format(
					"Can not add a collection to '{0}' collection because it is read-only.", GetFullPath(name)));

			Identifier Id = new Identifier(id);

			ResourceCollectionCancelEventArgs e = new ResourceCollectionCancelEventArgs(Id.Name, collection);
			OnResourceCollectionAdding(e);
			if (e.Cancel)
				return;

			// Keyed by id instead of the collection's own name, and no uniqueness pre-check is
			// made. A duplicate id throws from Dictionary.Add.
			collections.Add(Id, collection);
			collection.Parent = this;

			OnResourceCollectionAdded(new ResourceCollectionEventArgs(Id.Name, collection));
		}

		/// <summary>
		/// Create a new <see cref="ResourceCollection"/> by provided name. Collection will be added to the end of current <see cref="ResourceCollection"/>
		/// </summary>
		/// <param name="id">New collection's path (e.g. Collection1.Collection2.NewCollection</param>
		public void AddCollection(string id)
		{
			// The whole path except the last segment must already exist. Otherwise IOException is
			// thrown.
			CheckDisposed();

			if (readOnlyFlag && ignoreReadOnlyCommandFlag == false && ignoreInnerReadOnlyCommandFlag == false)
				throw new InvalidOperationException(string.Format(
					"Can not add a collection to '{0}' collection because it is read-only.", GetFullPath(id)));

			ResourceCollection colId = addCollection(id);
			if (colId == null)
				throw new System.IO.IOException(string.Format("Can not add a collection from '{0}' path!", id));
		}

		/// <summary>
		/// Removes collection from this <see cref="ResourceCollection"/> by key
		/// </summary>
		/// <param name="id">Resource collection path or name (name only if path is valid)</param>
		/// <exception cref="KeyNotFoundException">Resource collection is not in the collection</exception>
		/// <exception cref="InvalidOperationException">Resource collection is read-only</exception>
		public void RemoveCollection(string id)
		{
			CheckDisposed();

			checkCollectionEmpty(id);

			Identifier Id = new Identifier(id);
			checkCollectionExist(Id);

			ResourceCollection collection = collections[Id];

			// A read-only sub-collection cannot be removed even if this collection ignores inner
			// read-only flags.
			if ((readOnlyFlag && ignoreReadOnlyCommandFlag == false && ignoreInnerReadOnlyCommandFlag == false) || collection.readOnlyFlag)
				throwCollectionReadOnly();

			ResourceCollectionCancelEventArgs e = new ResourceCollectionCancelEventArgs(Id.Name, collection);
			OnResourceCollectionRemoving(e);
			if (e.Cancel)
				return;

			collections.Remove(Id);
			// The field is cleared directly because the Parent setter refuses a change once a
			// parent is set. The removed collection is not disposed and can be reattached.
			collection.parent = null;

			OnResourceCollectionRemoved(new ResourceCollectionEventArgs(Id.Name, collection));
		}

		/// <summary>
		/// Removes collection from this <see cref="ResourceCollection"/> by key, only if collection has it
		/// </summary>
		/// <param name="id">Resource collection path or name (name only if path is valid)</param>
		/// <returns><code>false</code> if resource collection is read-only or cancelled as is not exists, <code>true</code> otherwise</returns>
		public bool TryRemoveCollection(string id)
		{
			CheckDisposed();

			if (Identifier.IsNullOrEmpty(id))
				return false;

			// The removed collection is disposed after the Removed event, so it cannot be reused
			// afterwards.
			return collectionDoSmth(id, (collection, key) =>
			{
				// This collection is never removed through its own path.
				if (collection == this)
					return false;

				// Events and removal go through the owning parent, which may be several levels
				// below this collection.
				ResourceCollection owner = collection.Parent;
				if (owner.isCollectionReadOnly())
					return false;

				if (ResourceCollection.canApplyCollectionAction(collection, ignoreInnerReadOnlyCommandFlag))
				{
					collection.ignoreReadOnlyCommandFlag = false;

					ResourceCollectionCancelEventArgs e = new ResourceCollectionCancelEventArgs(key.Name, collection);
					owner.OnResourceCollectionRemoving(e);
					if (e.Cancel)
						return false;

					owner.collections.Remove(key);
					owner.OnResourceCollectionRemoved(new ResourceCollectionEventArgs(key.Name, collection));

					collection.Dispose();
					return true;
				}

				return false;
			});
		}

		/// <summary>
		/// Gets collection by specified path
		/// </summary>
		/// <param name="id">Resource collection path (e.g. NewFile.Layers.Layer1)</param>
		/// <exception cref="KeyNotFoundException"><paramref name="id"/> not found</exception>
		/// <returns><see cref="ResourceCollection"/> by specified path if it is in the collection</returns>
		public ResourceCollection GetCollection(string id)
		{
			CheckDisposed();

			string lastName;
			ResourceCollection owner = getCollection(id, out lastName);
			ResourceCollection collection;

			// Uses TryGetValue on the owner, so a missing owner or a missing name both end in
			// KeyNotFoundException.
			if (owner == null || owner.collections.TryGetValue(new Identifier(lastName), out collection) == false)
				throw new KeyNotFoundException(string.Format("Collection '{0}' not found in the resource collection '{1}'.", id, GetFullPath(name)));

			return collection;
		}

		/// <summary>
		/// Sets collection which should be on resource collection path
		/// </summary>
		/// <param name="id">Resource collection path</param>
		/// <param name="collection"></param>
		/// <exception cref="ArgumentException"><paramref name="collection"/> is empty</exception>
		public void SetCollection(string id, ResourceCollection collection)
		{
			CheckDisposed();

			// RemoveCollection throws when id is not present, so SetCollection cannot be used to
			// add a new name. Passing null only removes.
			RemoveCollection(id);

			if (collection != null)
				AddCollection(collection, id);
		}

		/// <summary>
		/// Determines whether a specified resource collection key is exists in the collection
		/// </summary>
		/// <param name="id">Resource collection path (e.g. Folder1.Files.NewFile.Layers)</param>
		/// <exception cref="ArgumentException"><paramref name="id"/> is empty</exception>
		/// <returns>Whether resource collection exists in the current collection</returns>
		public bool HasCollection(string id)
		{
			CheckDisposed();

			SplitIdPathResult path = getSplitPath(id);

			// Same short-circuit as Has, applied to sub-collections.
			if (collections.ContainsKey(path.ResourceId) || path.IsPathEmpty == false)
			{
				List<ResourceCollection> list;

				return
					(list = getCollections(path)).Count != 0 &&
					list[0].collections.ContainsKey(path.ResourceId);
			}
			else
				return false;
		}

		/// <summary>
		/// Resets resource collection from collection by specified path
		/// </summary>
		/// <param name="id">Resource collection's path</param>
		/// <exception cref="ArgumentException"><paramref name="id"/> is empty</exception>
		/// <exception cref="KeyNotFoundException">Collection with this path is not in the collection</exception>
		/// <exception cref="InvalidOperationException">Collection or parent collection or this resource collection is read-only</exception>
		public void ResetCollection(string id)
		{
			CheckDisposed();

			SplitIdPathResult path = getSplitPath(id);

			ResourceCollection collection;

			// An empty collection path looks the name up among this collection's own sub-collections.
			if (path.IsPathEmpty)
				this.collections.TryGetValue(path.ResourceId, out collection);
			else
			{
				List<ResourceCollection> collections = getCollections(path);
				if (collections.Count == 0 || collections[0].collections.TryGetValue(path.ResourceId, out collection) == false)
					collection = null;
			}

			if (collection == null)
				throw new KeyNotFoundException(string.Format("Collection '{0}' not found in the resource collection '{1}'.", id, GetFullPath(name)));

			// The sub-collection's own read-only flag blocks the reset regardless of this
			// collection's ignore flags.
			if ((readOnlyFlag && ignoreReadOnlyCommandFlag == false && ignoreInnerReadOnlyCommandFlag == false) || collection.readOnlyFlag)
				throw new InvalidOperationException("Collection can not be reset!");

			ResourceCollectionCancelEventArgs e = new ResourceCollectionCancelEventArgs(path.ResourceName, collection);
			collection.OnResourceCollectionResetting(e);
			if (e.Cancel)
				return;

			collection.Reset();
			collection.OnResourceCollectionResetted(new ResourceCollectionEventArgs(path.ResourceName, collection));
		}

		/// <summary>
		/// Resets resource collection from collection by specified path
		/// </summary>
		/// <param name="id">Resource collection's path</param>
		/// <returns><code>false</code> if resource collection is read-only, cancelled or not exists, <code>true</code> otherwise</returns>
		public bool TryResetCollection(string id)
		{
			CheckDisposed();

			// No null or empty check on id here, unlike TryRemoveCollection.
			return collectionDoSmth(id, (collection, key) =>
			{
				// Owner is the direct parent of the matched collection.
				ResourceCollection owner = collection.Parent;
				if (owner.isCollectionReadOnly())
					return false;

				if (ResourceCollection.canApplyCollectionAction(collection, ignoreInnerReadOnlyCommandFlag))
				{
					collection.ignoreReadOnlyCommandFlag = false;

					ResourceCollectionCancelEventArgs e = new ResourceCollectionCancelEventArgs(key.Name, collection);
					owner.OnResourceCollectionResetting(e);
					if (e.Cancel)
						return false;

					// The ignore flag is raised before Reset so that a read-only collection still
					// clears itself, and it stays raised afterwards.
					collection.ignoreReadOnlyCommandFlag = true;
					collection.Reset();
					owner.OnResourceCollectionResetted(new ResourceCollectionEventArgs(key.Name, collection));
					return true;
				}

				return false;
			});
		}

		/// <summary>
		/// Resets all <see cref="ResourceCollection"/>'s in this <see cref="ResourceCollection"/>
		/// </summary>
		public void ResetCollections()
		{
			CheckDisposed();

			System.ComponentModel.CancelEventArgs e = new System.ComponentModel.CancelEventArgs();
			OnResettingCollections(e);
			if (e.Cancel)
				return;

			// Snapshot of keys, in case handlers add or remove sub-collections while resetting.
			foreach (Identifier key in new List<Identifier>(collections.Keys))
				TryResetCollection(key.Name);

			OnResettedCollections(EventArgs.Empty);
		}

		#endregion

		#region Resources and collections

		/// <summary>
		/// Completely resets the current <see cref="ResourceCollection"/> (removes all <see cref="Resource"/>'s and <see cref="ResourceCollection"/>'s from collections, than adds default)
		/// </summary>
		public void Reset()
		{
			CheckDisposed();

			// Returns silently, without an exception, when read-only.
			if (readOnlyFlag && ignoreReadOnlyCommandFlag == false && ignoreInnerReadOnlyCommandFlag == false)
				return;

			// As with Clearing, the args start cancelled and are never read back.
			OnResetting(new System.ComponentModel.CancelEventArgs(true));

			// The dictionaries are cleared directly. Items are not disposed and no per-item
			// Removing or Removed events fire.
			resources.Clear();
			collections.Clear();

			OnResetted(EventArgs.Empty);
		}

		/// <summary>
		/// Resets this collection to default and resets inner namespaces
		/// </summary>
		/// <remarks>Resets: <see cref="Resource.ResetValue()"/> and <see cref="ResourceCollection.Reset()"/></remarks>
		public void ResetAll()
		{
			CheckDisposed();
			// Reset empties the sub-collections first, so ResetCollections afterwards has no
			// entries to visit.
			Reset();
			ResetCollections();
		}

		/// <summary>
		/// Resets all Control Flags of the collection, resources and collections to default values. <see cref="UndoFlags"/> includes this method functionality
		/// </summary>
		public void ResetFlags()
		{
			// The Undo* helpers provide the defaults. Parent and own don't-save flags are set to
			// the same value, then the reset recurses into every resource and sub-collection.
			readOnlyFlag = UndoReadOnly();
			ignoreInnerHiddenCommandFlag = UndoIgnoreInnerHidden();
			ignoreReadOnlyCommandFlag = ignoreInnerReadOnlyCommandFlag = false;
			parentDontSaveDefaultValueFlag = dontSaveDefaultValueFlag = UndoDontSaveDefVal();
			useCrcSaveCheckingFlag = UndoUseCrcSaveChecking();

			foreach (KeyValuePair<Identifier, Resource> item in resources)
				item.Value.ResetFlags();
			foreach (KeyValuePair<Identifier, ResourceCollection> item in collections)
				item.Value.ResetFlags();
		}

		/// <summary>
		/// Resets all Command Flags of the collection, resources and collections to default values. <see cref="UndoFlags"/> includes this method functionality
		/// </summary>
		public void ResetCommandFlags()
		{
			// Ignore flags are kept while the collection is read-only, so the read-only collection
			// can still be modified after the reset.
			if (readOnlyFlag == false)
				ignoreReadOnlyCommandFlag = ignoreInnerReadOnlyCommandFlag = false;

			foreach (KeyValuePair<Identifier, Resource> item in resources)
				item.Value.ResetCommandFlags();
			foreach (KeyValuePair<Identifier, ResourceCollection> item in collections)
				item.Value.ResetCommandFlags();
		}

		/// <summary>
		/// Do something with resource by its system id
		/// </summary>
		/// <param name="id">Resource path</param>
		/// <param name="action"><see cref="ResourceAction"/></param>
		/// <returns><code>true</code> if there is a resource</returns>
		/// <exception cref="ArgumentNullException"><paramref name="action"/> is null</exception>
		/// <remarks>Resource action is action that can be finished if collection allows. <see cref="ResourceAction"/> will not execute if this method returns <code>false</code>.</remarks>
		public bool ResourceDoWork(string id, ResourceAction action)
		{
			if (action == null)
				throw new ArgumentNullException("action");

			// The resource's ignore flag is raised only for the duration of the action and then
			// restored. The method reports true whenever the resource exists, whatever the action
			// did.
			return resourceDoSmth(id, (resource, collection, key) =>
			{
				bool lastIgnore = resource.IgnoreReadOnlyCommandFlag;
				if (lastIgnore == false && ResourceCollection.canApplyResourceAction(resource, ignoreInnerReadOnlyCommandFlag))
					resource.IgnoreReadOnlyCommandFlag = true;

				action.Invoke(resource, collection, key);

				// Restored even when the action itself changed the flag.
				resource.IgnoreReadOnlyCommandFlag = lastIgnore;
				return true;
			});
		}

		/// <summary>
		/// Do something with collection by its system path
		/// </summary>
		/// <param name="id">Collection path</param>
		/// <param name="action"><see cref="ResourceCollectionAction"/> (e.g. clearing the collection)</param>
		/// <returns><code>true</code> if there is a collection</returns>
		/// <exception cref="ArgumentNullException"><paramref name="action"/> is null</exception>
		/// <remarks>Resource collection action is action that can be finished if collection allows. <see cref="ResourceCollectionAction"/> will not execute if this method returns <code>false</code>.</remarks>
		public bool CollectionDoWork(string id, ResourceCollectionAction action)
		{
			if (action == null)
				throw new ArgumentNullException("action");

			// Same temporary-raise-and-restore pattern as ResourceDoWork, applied to collections.
			return collectionDoSmth(id, (collection, key) =>
			{
				bool lastIgnore = collection.ignoreReadOnlyCommandFlag;
				if (lastIgnore == false && ResourceCollection.canApplyCollectionAction(collection, ignoreInnerReadOnlyCommandFlag))
					collection.ignoreReadOnlyCommandFlag = true;

				action.Invoke(collection, key);

				collection.ignoreReadOnlyCommandFlag = lastIgnore;
				return true;
			});
		}

		#endregion

		#endregion

		#region Other methods

		///<inheritdoc cref="IManagedEvents.UpdateCustomProvider"/>
		public void UpdateCustomProvider()
		{
			System.ComponentModel.CancelEventArgs e = new System.ComponentModel.CancelEventArgs();
			OnCustomProviderChanging(e);

			// A veto from CustomProviderChanging cancels the whole recursive update.
			if (e.Cancel == false)
				update(true, false);
		}

		///<inheritdoc cref="IManagedEvents.UpdateResourceBehaviour"/>
		public void UpdateResourceBehaviour()
		{
			System.ComponentModel.CancelEventArgs e = new System.ComponentModel.CancelEventArgs();
			OnBehaviourProviderChanging(e);

			if (e.Cancel == false)
				update(false, true);
		}

		/// <summary>
		/// Updates custom provider, resource behaviours and resources in this collection
		/// </summary>
		public void UpdateResources() { update(true, true); }

		/// <summary>
		/// Applies <see cref="CustomResourceProvider"/> for no this collection only
		/// </summary>
		/// <param name="copyEvents">Indicates whether provider events should be copied or not if <see cref="ResourceCollection.IsUsingParentCustomProvider"/> is false</param>
		public void UseIndividualCustomProvider(bool copyEvents)
		{
			if (IsUsingParentCustomProvider)
			{
				// The provider is copied, not shared, so later changes to the parent's provider no
				// longer reach this collection.
				CustomResourceProvider provider = Ralsavel.Resources.CustomResourceProvider.CopyFromProvider(Parent.provider);
				if (copyEvents)
					provider.CopyEvents(Parent.provider);

				CustomProvider = provider;
			}
		}

		/// <summary>
		/// Applies <see cref="CustomResourceProvider"/> for no this collection only with no copy events
		/// </summary>
		public void UseIndividualCustomProvider()
		{
			UseIndividualCustomProvider(false);
		}

		/// <summary>
		/// Applies <see cref="ResourceBehaviourProvider"/> for no this collection only
		/// </summary>
		/// <param name="copyEvents">Indicates whether provider events should be copied or not if <see cref="ResourceCollection.IsUsingParentBehaviourProvider"/> is false</param>
		public void UseIndividualBehaviourProvider(bool copyEvents)
		{
			if (IsUsingParentBehaviourProvider)
			{
				ResourceBehaviourProvider provider = Ralsavel.Resources.ResourceBehaviourProvider.CopyFromProvider(Parent.behaviour);
				if (copyEvents)
					provider.CopyEvents(Parent.behaviour);

				BehaviourProvider = provider;
			}
		}

		/// <summary>
		/// Applies <see cref="ResourceBehaviourProvider"/> for no this collection only with no copy events
		/// </summary>
		public void UseIndividualBehaviourProvider()
		{
			UseIndividualBehaviourProvider(false);
		}

		/// <summary>
		/// Applies <see cref="ResourceBehaviourProvider"/> for this collection only with no copy events
		/// </summary>
		public void UseParentCustomProvider()
		{
			// Null makes the collection fall back to its parent's provider through
			// IsUsingParentCustomProvider.
			CustomProvider = null;
		}

		/// <summary>
		/// Applies <see cref="ResourceBehaviourProvider"/> for this collection only with no copy events
		/// </summary>
		public void UseParentBehaviourProvider()
		{
			BehaviourProvider = null;
		}

		/// <summary>
		/// Gets the full path to the current collection as seen from root
		/// </summary>
		/// <returns>Current <see cref="ResourceCollection"/> name if there is no parent collections</returns>
		public string GetFullPath(string id)
		{
			// The id argument is not used. The result is built from collection names only. For
			// example, if Separator[0] is '.', a collection C under B under root A gives "A.B.C".
			ResourceCollection parent = this.Parent;
			if (parent == null)
				return Name;

			string result = Name;
			do
			{
				result = parent.Name + Separator[0] + result;
				parent = parent.Parent;
			} while (parent != null);

			return result;
		}

		#region Unknown custom info

		/// <summary>
		/// Determines whether this collection, sub-collections or custom value of any <see cref="Resource"/> has unknown custom info
		/// </summary>
		/// <param name="emptyOnly">Determines whether this method should find empty <see cref="ResourceCollection"/>'s and <see cref="Resource"/>'s with not <code>null</code> and not <see cref="UnknownCustomInfo.UnknownCustomInfoEmpty"/> <see cref="UnknownCustomInfo"/></param>
		/// <param name="includeSubCollections">Determines whether this method should seek unknown custom info in sub collections</param>
		public bool HasUnknownCustomInfo(bool emptyOnly, bool includeSubCollections)
		{
			return FindUnknownCustomInfo(emptyOnly, includeSubCollections).Length != 0;
		}

		/// <summary>
		/// Determines whether this collection, sub-collections or custom value of any <see cref="Resource"/> has unknown custom info
		/// </summary>
		/// <param name="emptyOnly">Determines whether this method should find empty <see cref="ResourceCollection"/>'s and <see cref="Resource"/>'s with not <code>null</code> and not <see cref="UnknownCustomInfo.UnknownCustomInfoEmpty"/> <see cref="UnknownCustomInfo"/></param>
		public bool HasUnknownCustomInfo(bool emptyOnly)
		{
			return HasUnknownCustomInfo(emptyOnly, true);
		}

		/// <summary>
		/// Determines whether specified resource collection or resource (subcollections included) or custom value of any <see cref="Resource"/> or <see cref="ResourceCollection"/> has unknown custom info
		/// </summary>
		/// <param name="emptyOnly">Determines whether this method should find empty <see cref="ResourceCollection"/>'s and <see cref="Resource"/>'s with not <code>null</code> and not <see cref="UnknownCustomInfo.UnknownCustomInfoEmpty"/> <see cref="UnknownCustomInfo"/></param>
		/// <param name="id">Path to resource or resource collection</param>
		public bool HasUnknownCustomInfo(bool emptyOnly, string id)
		{
			if (Identifier.IsNullOrEmpty(id))
				return false;

			SplitIdPathResult path = getSplitPath(id);
			
			// A bare name of a direct sub-collection is searched as a collection. Anything else is
			// treated as a resource path.
			if (collections.ContainsKey(path.ResourceId) && path.IsPathEmpty == true)
				return FindUnknownCustomInfo(emptyOnly, id, true).Length != 0;
			else
				return resourceDoSmth(id, (resource, collection, key) => resource.HasUnknownCustomInfo(emptyOnly));
		}

		/// <summary>
		/// Removes specified unknown custom info from inner values of the <see cref="Resource"/> and <see cref="ResourceCollection"/>
		/// </summary>
		/// <param name="emptyOnly">Determines whether this method should remove unknown custom info from <see cref="ResourceCollection"/> or <see cref="Resource"/> that are empty, if <see cref="UnknownCustomInfo"/> is not <code>null</code> and not <see cref="UnknownCustomInfo.UnknownCustomInfoEmpty"/></param>
		/// <param name="includeSubCollections">Determines whether sub-collections should be processed or not</param>
		public bool RemoveUnknownCustomInfo(bool emptyOnly, bool includeSubCollections)
		{
			// Clears the found info objects in place; the resources and collections that hold them
			// stay.
			UnknownCustomInfo[] col = FindUnknownCustomInfo(emptyOnly, includeSubCollections);
			foreach (UnknownCustomInfo item in col)
				item.Clear();

			return col.Length != 0;
		}

		/// <summary>
		/// Removes specified unknown custom info from inner values of the <see cref="Resource"/> and <see cref="ResourceCollection"/>
		/// </summary>
		/// <param name="emptyOnly">Determines whether this method should remove unknown custom info from <see cref="ResourceCollection"/> or <see cref="Resource"/> that are empty, if <see cref="UnknownCustomInfo"/> is not <code>null</code> and not <see cref="UnknownCustomInfo.UnknownCustomInfoEmpty"/></param>
		public bool RemoveUnknownCustomInfo(bool emptyOnly)
		{
			return RemoveUnknownCustomInfo(emptyOnly, true);
		}

		/// <summary>
		/// Removes specified unknown custom info from the specified <see cref="ResourceCollection"/>, or removes the specified <see cref="Resource"/> if it has unknown custom info
		/// </summary>
		/// <param name="emptyOnly">Determines whether this method should remove unknown custom info from <see cref="ResourceCollection"/> or <see cref="Resource"/> that are empty, if <see cref="UnknownCustomInfo"/> is not <code>null</code> and not <see cref="UnknownCustomInfo.UnknownCustomInfoEmpty"/></param>
		/// <param name="id">Path to <see cref="Resource"/> or <see cref="ResourceCollection"/></param>
		public bool RemoveUnknownCustomInfo(bool emptyOnly, string id)
		{
			if (Identifier.IsNullOrEmpty(id))
				return false;

			SplitIdPathResult path = getSplitPath(id);

			// For a direct sub-collection only the info is cleared. For a resource, the whole
			// resource is removed through removeResource, which also disposes it.
			if (collections.ContainsKey(path.ResourceId) && path.IsPathEmpty == true)
			{
				UnknownCustomInfo[] col = FindUnknownCustomInfo(emptyOnly, id, true);

				foreach (UnknownCustomInfo item in col)
					item.Clear();

				return col.Length != 0;
			}
			else
			{
				return resourceDoSmth(id, (resource, collection, key) =>
				{
					if (collection.isCollectionReadOnly())
						return false;

					if (ResourceCollection.canApplyResourceAction(resource, ignoreInnerReadOnlyCommandFlag))
					{
						resource.IgnoreReadOnlyCommandFlag = false;

						if (resource.HasUnknownCustomInfo(emptyOnly))
							return collection.removeResource(key, resource);
					}

					return false;
				});
			}
		}

		#endregion

		#region Unique

		/// <summary>
		/// Determines whether this name of the resource is unique
		/// </summary>
		/// <param name="resource"><see cref="Resource"/> to check</param>
		/// <returns>Whether name of the specified <see cref="Resource"/> is unique in this collection</returns>
		/// <exception cref="ArgumentNullException"><paramref name="resource"/> is null</exception>
		/// <exception cref="KeyNotFoundException"><paramref name="resource"/> not found in this collection</exception>
		public bool IsUnique(Resource resource)
		{
			return IsUnique(resource, true);
		}

		/// <summary>
		/// Determines whether this name of the resource is unique
		/// </summary>
		/// <param name="resource"><see cref="Resource"/> to check</param>
		/// <param name="seekFromRoot">Determines whether collection may seek contained items from the <see cref="ResourceCollection.Parent"/> or <see cref="RootCollection"/> of <code>this</code></param>
		/// <returns>Whether name of the specified <see cref="Resource"/> is unique in this collection</returns>
		/// <exception cref="ArgumentNullException"><paramref name="resource"/> is null</exception>
		/// <exception cref="KeyNotFoundException"><paramref name="resource"/> not found in this collection</exception>
		public bool IsUnique(Resource resource, bool seekFromRoot)
		{
			if (resource == null)
				throw new ArgumentNullException("resource");

			Identifier key = resource.Name;

			// Uses the same one-level search as the private isUniqueResource.
			if (seekFromRoot)
			{
				foreach (KeyValuePair<Identifier, ResourceCollection> item in collections)
				{
					if (item.Value.resources.ContainsKey(key))
						return false;
				}
			}

			return !resources.ContainsKey(key);
		}

		/// <summary>
		/// Determines whether this name of the resource collection is unique
		/// </summary>
		/// <param name="collection"><see cref="ResourceCollection"/> to check</param>
		/// <returns>Whether name of the specified <see cref="ResourceCollection"/> is unique in this collection</returns>
		/// <exception cref="ArgumentNullException"><paramref name="collection"/> is null</exception>
		/// <exception cref="KeyNotFoundException"><paramref name="collection"/> not found in this collection</exception>
		public bool IsUniqueCollection(ResourceCollection collection)
		{
			return isUniqueCollection(collection);
		}

		/// <summary>
		/// Determines whether this name of the resource collection is unique
		/// </summary>
		/// <param name="collection"><see cref="ResourceCollection"/> to check</param>
		/// <param name="seekFromRoot">Determines whether collection may seek contained items from the <see cref="ResourceCollection.Parent"/> or <see cref="RootCollection"/> of <code>this</code></param>
		/// <returns>Whether name of the specified <see cref="ResourceCollection"/> is unique in this collection</returns>
		/// <exception cref="ArgumentNullException"><paramref name="collection"/> is null</exception>
		/// <exception cref="KeyNotFoundException"><paramref name="collection"/> not found in this collection</exception>
		public bool IsUniqueCollection(ResourceCollection collection, bool seekFromRoot)
		{
			if (collection == null)
				throw new ArgumentNullException("collection");

			Identifier key = collection.name;

			if (seekFromRoot)
			{
				foreach (KeyValuePair<Identifier, ResourceCollection> item in collections)
				{
					if (item.Value.collections.ContainsKey(key))
						return false;
				}
			}

			return !collections.ContainsKey(key);
		}

		#endregion

		#region ICollectionUseable (file use) Members

		///<inheritdoc cref="IFileUseable.Save(System.IO.Stream)"/>
		public void Save(Stream stream)
		{
			// A Saving handler can cancel before any byte is written.
			SaveCancelEventArgs e = new SaveCancelEventArgs(stream, this, null);
			OnSaving(e);
			if (e.Cancel)
				return;

			if (useCrcSaveCheckingFlag)
			{
				OnCrcSaveChecking(new System.ComponentModel.CancelEventArgs());

				// Start position, so crcLength covers exactly the bytes this save adds, including
				// the appended CRC.
				long last = stream.Position;

				using (CRCStream temp = new CRCStream(stream, new CRC(), false))
				{
					save(new BinaryWriter(temp));
					// The CRC is appended after the body and before the wrapper is disposed. The
					// final false argument to CRCStream appears to keep the underlying stream
					// open.
					temp.AppendCRC();

					crc = temp.CRC;
					// length counts the bytes written through the CRC wrapper, while crcLength
					// below is measured on the outer stream.
					length = temp.CountWriterBytes;
				}

				crcLength = (uint)(stream.Position - last);

				OnCrcSaveChecked(EventArgs.Empty);
			}
			else
			{
				save(new BinaryWriter(stream));
				// The absolute stream position is stored, not the size of this save, so earlier
				// content in the stream is counted too. checked throws OverflowException above
				// uint.MaxValue.
				length = checked((uint)stream.Position);
			}

			OnSaved(new SaveEventArgs(stream, this, null));
		}

		///<inheritdoc cref="IFileUseable.Load(System.IO.Stream)"/>
		public void Load(Stream stream)
		{
			LoadCancelEventArgs e = new LoadCancelEventArgs(stream, this, null);
			OnLoading(e);
			if (e.Cancel)
			{
				// A cancelled load reports zero length and leaves successFlag as it was.
				length = 0;
				return;
			}

			if (useCrcSaveCheckingFlag)
			{
				OnCrcLoadChecking(new System.ComponentModel.CancelEventArgs());

				long last = stream.Position;

				using (CRCStream temp = new CRCStream(stream, false))
				{
					// The CRC state is prepared before reading so the whole body is covered by the
					// check.
					temp.SetCRC();
					load(new BinaryReader(temp));

					// On a mismatch, the data is kept as an unknown value under an empty key so it
					// can be written back. successFlag is set false and Loaded does not fire. A
					// second mismatch on the same collection throws, because the empty key already
					// exists.
					if (temp.CheckCRC() == false)
					{
						Resource dummy = new Resource();
						dummy.value = new UnknownResourceValue(stream)
						{
							IsValueChanged = true // Force saving
						};
						resources.Add(string.Empty, dummy);

						successFlag = false;
						return;
					}
				}

				// Measured on the outer stream from the recorded start, so it includes the stored
				// CRC.
				crcLength = (uint)(stream.Position - last);
				OnCrcLoadChecked(EventArgs.Empty);
			}
			else
				load(new BinaryReader(stream));

			// Absolute position, as in Save, with the same overflow check.
			length = checked((uint)stream.Position);
			successFlag = true;
			OnLoaded(new LoadEventArgs(stream, this, null));
		}

		#endregion

		#region Namespaced

		/// <summary>
		/// Gets resource name without path
		/// </summary>
		/// <param name="resource"><see cref="Resource"/> in this or parent <see cref="ResourceCollection"/></param>
		/// <exception cref="InvalidOperationException"><paramref name="resource"/> is not in the <see cref="ResourceCollection"/></exception>
		/// <exception cref="ArgumentNullException"><paramref name="resource"/> is null</exception>
		/// <returns><see cref="Identifier"/> of the resource</returns>
		public string GetName(Resource resource)
		{
			string lastName;
			// Resolved by the resource's Name as a path from this collection. The lookup result
			// overwrites the resource parameter, which is not compared with the found item.
			ResourceCollection c = getCollection(resource.Name, out lastName); // Extend path (this)
			Identifier key = new Identifier(lastName);

			if (c != null && c.resources.TryGetValue(key, out resource))
				return key.Name;

			throw new InvalidOperationException(string.Format("Resource is not in the collection '{0}'.", GetFullPath(name)));
		}

		/// <summary>
		/// Gets resource name without path
		/// </summary>
		/// <param name="innerName">Key of the <see cref="Resource"/>, path</param>
		/// <exception cref="ArgumentNullException"><paramref name="innerName"/> is null</exception>
		/// <exception cref="ArgumentNullException"><paramref name="innerName"/> is empty</exception>
		/// <exception cref="KeyNotFoundException"><paramref name="innerName"/> is not in the <see cref="ResourceCollection"/> as <see cref="Resource"/></exception>
		/// <returns><see cref="Identifier"/> of the resource</returns>
		public string GetName(string innerName)
		{
			string lastName;
			ResourceCollection c = getCollection(innerName, out lastName); // Extend path (this)
			Identifier key = new Identifier(lastName);

			if (c != null && c.resources.ContainsKey(key))
				return key.Name;

			throw new KeyNotFoundException(string.Format("Resource '{0}' is not in the collection '{1}'.", key.Name, GetFullPath(name)));
		}

		/// <summary>
		/// Gets resource collection name without path
		/// </summary>
		/// <param name="collection"><see cref="ResourceCollection"/> in this <see cref="ResourceCollection"/></param>
		/// <exception cref="InvalidOperationException"><paramref name="collection"/> is not in the <see cref="ResourceCollection"/></exception>
		/// <exception cref="ArgumentNullException"><paramref name="collection"/> is null</exception>
		/// <returns><see cref="Identifier"/> of the resource collection</returns>
		public string GetCollectionName(ResourceCollection collection)
		{
			if (collection == null)
				throw new ArgumentNullException("collection");

			// Matches by reference, one level only.
			foreach (KeyValuePair<Identifier, ResourceCollection> item in collections)
			{
				if (item.Value == collection)
					return item.Key.Name;
			}

			throw new InvalidOperationException(string.Format("Collection is not in the collection '{0}'.", GetFullPath(name)));
		}

		/// <summary>
		/// Gets resource collection name without path
		/// </summary>
		/// <param name="innerName">Key of the <see cref="ResourceCollection"/>, inner path</param>
		/// <exception cref="ArgumentNullException"><paramref name="innerName"/> is null</exception>
		/// <exception cref="ArgumentNullException"><paramref name="innerName"/> is empty</exception>
		/// <exception cref="KeyNotFoundException"><paramref name="innerName"/> is not in the <see cref="ResourceCollection"/> as <see cref="ResourceCollection"/></exception>
		/// <returns><see cref="Identifier"/> of the resource collection</returns>
		public string GetCollectionName(string innerName)
		{
			string lastName;
			ResourceCollection c = getCollection(innerName, out lastName);
			Identifier key = new Identifier(lastName);

			if (c != null && c.collections.ContainsKey(key))
				return key.Name;

			throw new KeyNotFoundException(string.Format("Collection '{0}' is not in the collection '{1}'.", key.Name, GetFullPath(name)));
		}

		#endregion

		/// <summary>
		/// Gets Resources enumerator of this collection
		/// </summary>
		/// <returns><see cref="Dictionary&lt;Identifier, Resource&gt;.Enumerator"/></returns>
		public Dictionary<Identifier, Resource>.Enumerator GetResourcesEnumerator()
		{
			return resources.GetEnumerator();
		}

		/// <summary>
		/// Gets Collections enumerator of this collection
		/// </summary>
		/// <returns><see cref="Dictionary&lt;Identifier, ResourceCollection&gt;.Enumerator"/></returns>
		public Dictionary<Identifier, ResourceCollection>.Enumerator GetCollectionsEnumerator()
		{
			return collections.GetEnumerator();
		}

		#region Unique name generator

		/// <summary>
		/// Gets unique name in this and sub-collections
		/// </summary>
		/// <param name="id">Name of the <see cref="Resource"/> or <see cref="ResourceCollection"/> to check</param>
		/// <param name="firstNumber">First number to check</param>
		/// <param name="format">Numeric format. __ - index of the value</param>
		/// <exception cref="ArgumentNullException"><paramref name="id"/> is null</exception>
		/// <exception cref="KeyNotFoundException"><paramref name="id"/> not found in the <see cref="ResourceCollection"/> as <see cref="Resource"/> or <see cref="ResourceCollection"/></exception>
		/// <returns>Unique name</returns>
		public string GetUniqueName(string id, int firstNumber, string format)
		{
			checkResourceEmpty(id);

			string lastName;
			ResourceCollection current = getCollection(id, out lastName);
			if (current == null)
				throw new KeyNotFoundException(string.Format("Key '{0}' not found in the resource collection '{1}'.", id, GetFullPath(name)));

			// Looks for a free name only among the resources of the collection that owns the last
			// segment.
			return getUniqueName(lastName, firstNumber, format, current.resources);
		}

		/// <summary>
		/// Gets unique name in this and sub-collections
		/// </summary>
		/// <param name="id">Name of the <see cref="Resource"/> or <see cref="ResourceCollection"/> to check</param>
		/// <param name="firstNumber">First number to check. Another format: '<paramref name="id"/>'_<paramref name="firstNumber"/></param>
		/// <exception cref="ArgumentNullException"><paramref name="id"/> is null</exception>
		/// <exception cref="KeyNotFoundException"><paramref name="id"/> not found in the <see cref="ResourceCollection"/> as <see cref="Resource"/> or <see cref="ResourceCollection"/></exception>
		/// <returns>Unique name</returns>
		/// <remarks>Return format: ItemKey_Number where Number is not less than <paramref name="firstNumber"/></remarks>
		public string GetUniqueName(string id, int firstNumber)
		{
			return GetUniqueName(id, firstNumber, UniqueNamesFormat);
		}

		/// <summary>
		/// Gets unique name in this and sub-collections
		/// </summary>
		/// <param name="id">Starting value</param>
		/// <exception cref="ArgumentNullException"><paramref name="id"/> is null</exception>
		/// <exception cref="KeyNotFoundException"><paramref name="id"/> not found in the <see cref="ResourceCollection"/> as <see cref="Resource"/> or <see cref="ResourceCollection"/></exception>
		/// <returns>Unique name</returns>
		/// <remarks>Return format: ItemKey_Number where Number is not less than <see cref="UniqueNamesFirstNumber"/></remarks>
		public string GetUniqueName(string id)
		{
			return GetUniqueName(id, UniqueNamesFirstNumber, UniqueNamesFormat);
		}

		/// <summary>
		/// Gets unique name in this and sub-collections
		/// </summary>
		/// <param name="id">Name of the <see cref="ResourceCollection"/> or <see cref="Resource"/> to check</param>
		/// <param name="firstNumber">First number to check</param>
		/// <param name="format">Numeric format. __ - index of the value</param>
		/// <exception cref="ArgumentNullException"><paramref name="id"/> is null</exception>
		/// <exception cref="KeyNotFoundException"><paramref name="id"/> not found in the <see cref="ResourceCollection"/> as <see cref="Resource"/> or <see cref="ResourceCollection"/></exception>
		/// <returns>Unique name</returns>
		public string GetUniqueCollectionName(string id, int firstNumber, string format)
		{
			checkResourceEmpty(id);

			string lastName;
			ResourceCollection current = getCollection(id, out lastName);
			if (current == null)
				throw new KeyNotFoundException(string.Format("Key '{0}' not found in the resource collection '{1}'.", id, GetFullPath(name)));

			// Same search as GetUniqueName, over sub-collections instead of resources.
			return getUniqueName(lastName, firstNumber, format, current.collections);
		}

		/// <summary>
		/// Gets unique name in this and sub-collections
		/// </summary>
		/// <param name="id">Name of the <see cref="ResourceCollection"/> or <see cref="Resource"/> to check</param>
		/// <param name="firstNumber">First number to check. Another format: '<paramref name="id"/>'_<paramref name="firstNumber"/></param>
		/// <exception cref="ArgumentNullException"><paramref name="id"/> is null</exception>
		/// <exception cref="KeyNotFoundException"><paramref name="id"/> not found in the <see cref="ResourceCollection"/> as <see cref="Resource"/> or <see cref="ResourceCollection"/></exception>
		/// <returns>Unique name</returns>
		/// <remarks>Return format: ItemKey_Number where Number is not less than <paramref name="firstNumber"/></remarks>
		public string GetUniqueCollectionName(string id, int firstNumber)
		{
			return GetUniqueCollectionName(id, firstNumber, UniqueNamesFormat);
		}

		/// <summary>
		/// Gets unique name in this and sub-collections
		/// </summary>
		/// <param name="id">Starting value</param>
		/// <exception cref="ArgumentNullException"><paramref name="id"/> is null</exception>
		/// <exception cref="KeyNotFoundException"><paramref name="id"/> not found in the <see cref="ResourceCollection"/> as <see cref="ResourceCollection"/> or <see cref="ResourceCollection"/></exception>
		/// <returns>Unique name</returns>
		/// <remarks>Return format: ItemKey_Number where Number is not less than <see cref="UniqueNamesFirstNumber"/></remarks>
		public string GetUniqueCollectionName(string id)
		{
			return GetUniqueCollectionName(id, UniqueNamesFirstNumber, UniqueNamesFormat);
		}

		#endregion

		#endregion

		#region Base and interface overrides

		///<inheritdoc cref="System.Object.ToString()"/>
		public override string ToString()
		{
			return resources.Count + " Resources, " + collections.Count + " Collection(s)";
		}

		///<inheritdoc cref="object.Equals(object)"/>
		public override bool Equals(object obj)
		{
			return GetEquals(obj, false);
		}

		///<inheritdoc cref="object.GetHashCode()"/>
		public override int GetHashCode()
		{
			// Combines only contents. Names and flags do not affect the hash, so collections that
			// Equals tells apart can share a hash.
			return resources.GetHashValuesCode() ^ collections.GetHashValuesCode();
		}

		///<inheritdoc cref="IValueComparable.ValueEquals(IValueComparable)"/>
		public bool ValueEquals(IValueComparable obj)
		{
			return GetEquals(obj, true);
		}

		///<inheritdoc cref="IFileUseable.Save(BinaryWriter)"/>
		public void Save(BinaryWriter writer)
		{
			// The stream-level events and CRC handling are skipped; only the raw body is written.
			save(writer);
		}

		///<inheritdoc cref="IFileUseable.Load(BinaryReader)"/>
		public void Load(BinaryReader reader)
		{
			// Raw body only. successFlag, length and the Loading and Loaded events are not
			// touched.
			load(reader);
		}

		///<inheritdoc cref="ICloneable.Clone()"/>
		public object Clone()
		{
			// Clone and DeepClone both use clone(null), so their result does not depend on which
			// one is called.
			return clone(null);
		}

		///<inheritdoc cref="IDeepCloneable.DeepClone()"/>
		public object DeepClone()
		{
			return clone(null);
		}

		///<inheritdoc cref="IDisposable.Dispose()"/>
		public void Dispose()
		{
			// Children are disposed before the dictionaries are released. After this, members that
			// use resources or collections fail, and CheckDisposed turns most of them into
			// ObjectDisposedException.
			if (isDisposed)
				return;

			OnDisposing(EventArgs.Empty);

			foreach (KeyValuePair<Identifier, Resource> item in resources)
				item.Value.Dispose();

			foreach (KeyValuePair<Identifier, ResourceCollection> item in collections)
				item.Value.Dispose();

			resources.Clear();
			resources = null;

			collections.Clear();
			collections = null;

			isDisposed = true;

			OnDisposed(EventArgs.Empty);
		}

		///<inheritdoc cref="IManagedEvents.SetupEvents(IManagedEvents)"/>
		public void SetupEvents(IManagedEvents obj)
		{
			{
				// Each handler list is moved, not copied: it is taken from obj, cleared there,
				// then added here, so it fires only once per event.
				LoadObjectCancelEventHandler handler = obj.ResourceLoading;
				obj.ResourceLoading = null;
				ResourceLoading += handler;
			}
			{
				LoadObjectCancelEventHandler handler = obj.ResourceCollectionLoading;
				obj.ResourceCollectionLoading = null;
				ResourceCollectionLoading += handler;
			}

			{
				LoadResourceEventHandler handler = obj.ResourceLoaded;
				obj.ResourceLoaded = null;
				ResourceLoaded += handler;
			}
			{
				LoadCollectionEventHandler handler = obj.ResourceCollectionLoaded;
				obj.ResourceCollectionLoaded = null;
				ResourceCollectionLoaded += handler;
			}

			{
				SaveResourceCancelEventHandler handler = obj.ResourceSaving;
				obj.ResourceSaving = null;
				ResourceSaving += handler;
			}
			{
				SaveCollectionCancelEventHandler handler = obj.ResourceCollectionSaving;
				obj.ResourceCollectionSaving = null;
				ResourceCollectionSaving += handler;
			}

			{
				SaveResourceEventHandler handler = obj.ResourceSaved;
				obj.ResourceSaved = null;
				ResourceSaved += handler;
			}
			{
				SaveCollectionEventHandler handler = obj.ResourceCollectionSaved;
				obj.ResourceCollectionSaved = null;
				ResourceCollectionSaved += handler;
			}
		}

		///<inheritdoc cref="IManagedEvents.ClearEvents()"/>
		public void ClearEvents()
		{
			// Clears only the load and save per-item events that SetupEvents moves. Other events
			// keep their handlers.
			ResourceLoading = null;
			ResourceCollectionLoading = null;

			ResourceLoaded = null;
			ResourceCollectionLoaded = null;

			ResourceSaving = null;
			ResourceCollectionSaving = null;

			ResourceSaved = null;
			ResourceCollectionSaved = null;
		}

		#endregion

		#region Events

		/// <summary>
		/// Occurs when a value of the <see cref="Name"/> has changed
		/// </summary>
		public event EventHandler NameChanged;
		/// <summary>
		/// Occurs when a value of the <see cref="Parent"/> has changed
		/// </summary>
		public event EventHandler ParentChanged;
		/// <summary>
		/// Occurs when a value of the <see cref="HiddenFlag"/> has changed
		/// </summary>
		public event EventHandler HiddenFlagChanged;
		/// <summary>
		/// Occurs when a value of the <see cref="ReadOnlyFlag"/> has changed
		/// </summary>
		public event EventHandler ReadOnlyFlagChanged;
		/// <summary>
		/// Occurs when a value of the <see cref="DontSaveDefaultValueFlag"/> has changed
		/// </summary>
		public event EventHandler DontSaveDefaultValueFlagChanged;
		/// <summary>
		/// Occurs when a value of the <see cref="ParentDontSaveDefaultValueFlag"/> has changed
		/// </summary>
		public event EventHandler ParentDontSaveDefaultValueFlagChanged;
		/// <summary>
		/// Occurs when a value of the <see cref="CustomProvider"/> has changing
		/// </summary>
		public event System.ComponentModel.CancelEventHandler CustomProviderChanging;
		/// <summary>
		/// Occurs when a value of the <see cref="CustomProvider"/> has changed
		/// </summary>
		public event EventHandler CustomProviderChanged;
		/// <summary>
		/// Occurs when a value of the <see cref="BehaviourProvider"/> has changing
		/// </summary>
		public event System.ComponentModel.CancelEventHandler BehaviourProviderChanging;
		/// <summary>
		/// Occurs when a value of the <see cref="BehaviourProvider"/> has changed
		/// </summary>
		public event EventHandler BehaviourProviderChanged;
		/// <summary>
		/// Occurs when resetting this resource collection, manually or by <see cref="ResourceCollection.Load(Stream)"/> method's invocation
		/// </summary>
		public event System.ComponentModel.CancelEventHandler Resetting;
		/// <summary>
		/// Occurs after resources in this collection have been resetted, manually or by <see cref="ResourceCollection.Load(Stream)"/> method
		/// </summary>
		public event EventHandler Resetted;
		/// <summary>
		/// Occurs when <see cref="ResetCollections"/> is invoked
		/// </summary>
		/// <remarks>Do not confuse with <see cref="Reset()"/> and <see cref="ResetAll()"/></remarks>
		public event System.ComponentModel.CancelEventHandler ResettingCollections;
		/// <summary>
		/// Occurs after <see cref="ResetCollections"/> is invoked
		/// </summary>
		/// <remarks>Do not confuse with <see cref="Reset()"/> and <see cref="ResetAll()"/></remarks>
		public event EventHandler ResettedCollections;
		/// <summary>
		/// Occurs when clearing this collection's resources, manually or by <see cref="ResourceCollection.Reset()"/>, <see cref="ResourceCollection.ResetAll()"/> or <see cref="ResourceCollection.Load(Stream)"/> methods
		/// </summary>
		public event System.ComponentModel.CancelEventHandler Clearing;
		/// <summary>
		/// Occurs after this collection's resources have been cleared
		/// </summary>
		public event EventHandler Cleared;
		/// <summary>
		/// Occurs when clearing this collection's nested collections, manually or by <see cref="ResourceCollection.Reset()"/>, <see cref="ResourceCollection.ResetAll()"/> or <see cref="ResourceCollection.Load(Stream)"/> methods
		/// </summary>
		public event System.ComponentModel.CancelEventHandler ClearingCollections;
		/// <summary>
		/// Occurs after this collection's nested collections have been cleared
		/// </summary>
		public event EventHandler ClearedCollections;
		/// <summary>
		/// Occurs when a resource is adding to the collection
		/// </summary>
		public event ResourceCancelEventHandler ResourceAdding;
		/// <summary>
		/// Occurs after a resource has been added to the collection 
		/// </summary>
		public event ResourceEventHandler ResourceAdded;
		/// <summary>
		/// Occurs when resource is removing from the collection, manually or by <see cref="ResourceCollection.ClearAll()"/>, <see cref="ResourceCollection.Load(Stream)"/>, methods or destructors
		/// </summary>
		/// <remarks>Do not confuse with <see cref="Clearing"/></remarks>
		public event ResourceCancelEventHandler ResourceRemoving;
		/// <summary>
		/// Occurs after resource has been removed from the collection, manually or by <see cref="ResourceCollection.ClearAll()"/>, <see cref="ResourceCollection.Load(Stream)"/>, methods or destructors
		/// </summary>
		/// <remarks>Do not confuse with <see cref="Cleared"/></remarks>
		public event ResourceEventHandler ResourceRemoved;
		/// <summary>
		/// Occurs when <see cref="Resource.ResetValue()"/> method is invoked
		/// </summary>
		public event ResourceCancelEventHandler ResourceResetting;
		/// <summary>
		/// Occurs when <see cref="Resource.ResetValue()"/> method is invoked
		/// </summary>
		public event ResourceEventHandler ResourceResetted;
		/// <summary>
		/// Occurs when propery of the <see cref="Resource"/> are being changing
		/// </summary>
		public event ResourceCancelEventHandler ResourceChanging;
		/// <summary>
		/// Occurs when property of the <see cref="Resource"/> has changed
		/// </summary>
		public event ResourceEventHandler ResourceChanged;
		/// <summary>
		/// Occurs when a resource collection is adding to the collection
		/// </summary>
		/// <remarks>Do not confuse with <see cref="ResourceAdded"/>. One event per one <see cref="ResourceCollection"/></remarks>
		public event ResourceCollectionCancelEventHandler ResourceCollectionAdding;
		/// <summary>
		/// Occurs after a resource collection has been added to this collection
		/// </summary>
		/// <remarks>Do not confuse with <see cref="ResourceAdded"/>. One event per one <see cref="ResourceCollection"/></remarks>
		public event ResourceCollectionEventHandler ResourceCollectionAdded;
		/// <summary>
		/// Occurs when resource collection is removing from the collection, manually or by <see cref="ResourceCollection.ClearAll()"/>, <see cref="ResourceCollection.Load(Stream)"/>, methods or destructors
		/// </summary>
		/// <remarks>Do not confuse with <see cref="ClearedCollections"/> or <see cref="ResourceRemoving"/>. One event per one <see cref="ResourceCollection"/></remarks>
		public event ResourceCollectionCancelEventHandler ResourceCollectionRemoving;
		/// <summary>
		/// Occurs after resource collection has been removed from the collection, manually or by <see cref="ResourceCollection.ClearAll()"/>, <see cref="ResourceCollection.Load(Stream)"/>, methods or destructors
		/// </summary>
		/// <remarks>Do not confuse with <see cref="Cleared"/> or <see cref="ResourceRemoved"/>. One event per one <see cref="ResourceCollection"/></remarks>
		public event ResourceCollectionEventHandler ResourceCollectionRemoved;
		/// <summary>
		/// Occurs when resource collection is being resetted
		/// </summary>
		/// <remarks>See <see cref="ResourceCollection.Reset"/>, <see cref="ResourceCollection.ResetAll"/>, <see cref="ResourceCollection.ResetCollection"/></remarks>
		public event ResourceCollectionCancelEventHandler ResourceCollectionResetting;
		/// <summary>
		/// Occurs after a resource collection has been resetted
		/// </summary>
		/// <remarks>See <see cref="ResourceCollection.Reset"/>, <see cref="ResourceCollection.ResetAll"/>, <see cref="ResourceCollection.ResetCollection"/></remarks>
		public event ResourceCollectionEventHandler ResourceCollectionResetted;
		/// <summary>
		/// Occurs when property of the <see cref="ResourceCollection"/> is being changing
		/// </summary>
		public event ResourceCollectionCancelEventHandler ResourceCollectionChanging;
		/// <summary>
		/// Occurs when property of the <see cref="ResourceCollection"/> has changing
		/// </summary>
		public event ResourceCollectionEventHandler ResourceCollectionChanged;
		///<inheritdoc cref="IFileUseable.Loading"/>
		public event LoadCancelEventHandler Loading;
		///<inheritdoc cref="IFileUseable.Loaded"/>
		public event LoadEventHandler Loaded;
		///<inheritdoc cref="IFileUseable.Saving"/>
		public event SaveCancelEventHandler Saving;
		///<inheritdoc cref="IFileUseable.Saved"/>
		public event SaveEventHandler Saved;
		/// <summary>
		/// Occurs when this collection starts disposing
		/// </summary>
		public event EventHandler Disposing;
		/// <summary>
		/// Occurs after this collection has been disposed
		/// </summary>
		public event EventHandler Disposed;
		/// <summary>
		/// Occurs when updating resources in this collection
		/// </summary>
		/// <remarks>Occurs only if <see cref="ResourceCollection.UpdateResources"/> is invoked explicitly. Not <see cref="ResourceCollection.CustomProvider"/> is changing, etc.</remarks>
		public event System.ComponentModel.CancelEventHandler ResourcesUpdating;
		/// <summary>
		/// Occurs after resources in this collection are updated
		/// </summary>
		/// <remarks>Occurs only if <see cref="ResourceCollection.UpdateResources"/> is invoked explicitly. Not <see cref="ResourceCollection.CustomProvider"/> is changing, etc.</remarks>
		public event EventHandler ResourcesUpdated;
		/// <summary>
		/// Occurs when CRC is checking when loading data
		/// </summary>
		public event System.ComponentModel.CancelEventHandler CrcLoadChecking;
		/// <summary>
		/// Occurs after CRC is checked. CRC was recived successfully, but is may still missmatch
		/// </summary>
		public event EventHandler CrcLoadChecked;
		/// <summary>
		/// Occurs when CRC is updating after data saving
		/// </summary>
		public event System.ComponentModel.CancelEventHandler CrcSaveChecking;
		/// <summary>
		/// Occurs after CRC is updated. CRC is finished, and all values are ready for use
		/// </summary>
		public event EventHandler CrcSaveChecked;
		/// <summary>
		/// Occurs when a value of the <see cref="UseCrcSaveCheckingFlag"/> has changed
		/// </summary>
		public event EventHandler UseCrcSaveCheckingFlagChanged;
		/// <summary>
		/// Occurs when this collection starts loading a resource
		/// </summary>
		public event LoadObjectCancelEventHandler ResourceLoading;
		/// <summary>
		/// Occurs when this collection starts loading a sub-collection
		/// </summary>
		public event LoadObjectCancelEventHandler ResourceCollectionLoading;
		/// <summary>
		/// Occurs after value has loaded to the <see cref="ResourceCollection"/> from the <see cref="Stream"/>
		/// </summary>
		public event LoadResourceEventHandler ResourceLoaded;
		/// <summary>
		/// Occurs after value has loaded to the <see cref="ResourceCollection"/> from the <see cref="Stream"/>
		/// </summary>
		public event LoadCollectionEventHandler ResourceCollectionLoaded;
		/// <summary>
		/// Occurs when this collection starts saving a resource
		/// </summary>
		public event SaveResourceCancelEventHandler ResourceSaving;
		/// <summary>
		/// Occurs when this collection starts saving a sub-collection
		/// </summary>
		public event SaveCollectionCancelEventHandler ResourceCollectionSaving;
		/// <summary>
		/// Occurs after value has saved to the <see cref="Stream"/> from the <see cref="ResourceCollection"/>
		/// </summary>
		public event SaveResourceEventHandler ResourceSaved;
		/// <summary>
		/// Occurs after value has saved to the <see cref="Stream"/> from the <see cref="ResourceCollection"/>
		/// </summary>
		public event SaveCollectionEventHandler ResourceCollectionSaved;

		#endregion
	}
}
