/*
 * Exposes a Resource's stored values either as a whole array or element by element. A normal
 * indexer works on the resource's one-dimensional DataNotClone array; a default indexer works on
 * its DefaultIndexerValueNotClone array, treated as a two-dimensional object array, and refuses
 * integer indexing. Writes go into the elements of the arrays those properties return rather than
 * replacing the arrays. For Custom and CustomArray resources, assigning Value does not replace
 * elements but passes each source indexer's resource data into the matching custom resource's item
 * collection.
 */
using System;
using System.Diagnostics.Contracts;
using System.Runtime.CompilerServices;

namespace Ralsavel.Resources
{
    public sealed class ResourceValueIndexer : MarshalByRefObject, IManagedValue
    {
        /// <summary>
        /// The resource whose arrays every member reads and writes.
        /// </summary>
        private Resource resource;

        /// <summary>
        /// Selects the storage: true targets the default-indexer array and disables integer
        /// indexing, false targets the one-dimensional data array.
        /// </summary>
        private bool isDefaultIndexer;

        /// <summary>
        /// Gets a resource which uses current indexer.
        /// </summary>
        /// <value>The resource.</value>
        public Resource Resource { get { return resource; } }

        /// <summary>
        /// Gets a value determinating whether a current indexer is reserved
        /// for a usage as a default indexer.
        /// </summary>
        /// <value>
        /// <c>true</c> if is use defult indexer; otherwise, <c>false</c>.
        /// </value>
        public bool IsDefaultIndexer { get { return isDefaultIndexer; } }

        #region Value region

        /// <summary>
        /// The setter copies element by element into the existing array, so the array keeps its
        /// length and shape.
        /// </summary>
        public Array Value
        {
            get
            {
                Contract.Ensures(Contract.Result<Array>() != null);

                // Chooses the array by indexer kind; the contract promises a non-null result.
                return isDefaultIndexer ? resource.DefaultIndexerValueNotClone : resource.DataNotClone;
            }
            set
            {
                // A normal indexer needs a non-null value; a default indexer needs its resource
                // and default array to exist and to match the value's total Length.
                Contract.Requires(!isDefaultIndexer ? value != null : true);
                Contract.Requires(isDefaultIndexer ? resource != null : true);
                Contract.Requires(isDefaultIndexer ? resource.DefaultIndexerValueNotClone != null : true);
                // Length counts all elements, but value is read with two indices, so it must also
                // share the shape; a 2x3 target needs a 2x3 value, not a 6-element vector.
                Contract.Requires(
                    isDefaultIndexer ? value.Length == resource.DefaultIndexerValueNotClone.Length : true);

                if (isDefaultIndexer)
                {
                    // Throws InvalidCastException unless the default array really is object[,].
                    object[,] data = (object[,])resource.DefaultIndexerValueNotClone;

                    // Walks every cell row by row, bounded by the target's dimensions rather than
                    // the value's.
                    for (int i0 = 0; i0 < data.GetLength(0); i0++)
                        for (int i1 = 0; i1 < data.GetLength(1); i1++)
                            if ((resource.Type == ResourceType.Custom) ||
                                (resource.Type == ResourceType.CustomArray))
                            {
                                // For custom types each cell holds an ICustomResource, and the
                                // matching cell in value must be a ResourceValueIndexer.
                                ICustomResource cr = (ICustomResource)data[i0, i1];

                                // Empty custom cells are skipped, so their counterparts in value
                                // are never read.
                                if (cr == null)
                                    continue;

                                // Only a normal source indexer's one-dimensional data can be
                                // passed to SetValue; a default one throws InvalidType, and cells
                                // already visited keep their new data.
                                if (((ResourceValueIndexer)value.GetValue(i0, i1)).isDefaultIndexer)
                                    throw new ResourceException(ResourceExceptionType.InvalidType);

                                ((ChangeableValueItemCollection<object>)cr.Items).SetValue(
                                    ((ResourceValueIndexer)value.GetValue(i0, i1)).Resource.DataNotClone);
                            }
                            else data[i0, i1] = value.GetValue(i0, i1);
                }
                else
                {
                    // The cast needs reference-typed elements; a value-type array such as int[]
                    // throws InvalidCastException.
                    Contract.Assert(resource.DataNotClone != null);
                    object[] data = (object[])resource.DataNotClone;

                    // Iterates over the target's length; a shorter value makes GetValue throw
                    // IndexOutOfRangeException, and extra elements in value are ignored.
                    for (int i0 = 0; i0 < data.Length; i0++)
                        if ((resource.Type == ResourceType.Custom) ||
                            (resource.Type == ResourceType.CustomArray))
                        {
                            // Same custom handling as the two-dimensional branch, one index deep.
                            ICustomResource cr = (ICustomResource)data[i0];

                            if (cr == null)
                                continue;

                            // Rejects a default source indexer as above; earlier elements stay
                            // updated.
                            if (((ResourceValueIndexer)value.GetValue(i0)).isDefaultIndexer)
                                throw new ResourceException(ResourceExceptionType.InvalidType);

                            ((ChangeableValueItemCollection<object>)cr.Items).SetValue(
                                ((ResourceValueIndexer)value.GetValue(i0)).Resource.DataNotClone);
                        }
                        else data[i0] = value.GetValue(i0);
                }
            }
        }
        #endregion

        #region Indexer region

        /// <summary>
        /// Exposes this indexer under the property name Indexer rather than Item.
        /// </summary>
        [IndexerName("Indexer")]
        public object this[int index]
        {
            get
            {
                // Integer access works only on the one-dimensional data, so a default indexer
                // throws InvalidOperationException.
                if (isDefaultIndexer) throw new InvalidOperationException("Unable to use the indexer with an index.");

                Contract.Assert(resource.DataNotClone != null);
                object[] data = (object[])resource.DataNotClone;
                Contract.Assert(data != null);
                Contract.Assert(data.Length > 0);

                // Passes the out-of-range condition along with a message giving the valid range;
                // for 4 elements it reads "Index out of range [0;3]."
                Ralsavel.ExceptionHelper.TestArg(
                    index < 0 || index >= data.Length,
                    "index",
                    String.Format("Index out of range [{0};{1}].", 0, data.Length - 1));

                return data[index];
            }
            set
            {
                // Same refusal as the getter for default indexers.
                if (isDefaultIndexer) throw new InvalidOperationException("Unable to use the indexer with an index.");
                Contract.Requires(resource != null);
                Contract.Requires(resource.DataNotClone != null);
                object[] data = (object[])resource.DataNotClone;
                Contract.Assert(data != null);
                Contract.Assert(data.Length > 0);

                Ralsavel.ExceptionHelper.TestArg(
                    index < 0 || index >= data.Length,
                    "index",
                    String.Format("Index out of range [{0};{1}].", 0, data.Length - 1));

                // For Custom types this replaces the stored ICustomResource itself, unlike the
                // Value setter, which updates its items.
                data[index] = value;
            }
        }
        #endregion

        /// <summary>
        /// Untyped IManagedValue access: Get returns the same array as Value.
        /// </summary>
        public object Get() { return Value; }

        /// <summary>
        /// The cast to Array throws InvalidCastException for a non-array argument; null passes the
        /// cast and reaches the Value setter.
        /// </summary>
        public void Set(object value) { Value = (Array)value; }
    }
}
