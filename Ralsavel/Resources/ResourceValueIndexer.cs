/*
 * Exposes a resource's current or default value as an array that can be read and written element
 * by element. The flag chosen at construction decides which of the two values every get and set
 * uses.
 */
using System;



namespace Ralsavel.Resources
{
    public sealed class ResourceValueIndexer : MarshalByRefObject, IManagedValue
    {
        Resource resource;
        /// <summary>
        /// true routes all reads and writes to Resource.DefaultValue; false routes them to
        /// Resource.Value.
        /// </summary>
        bool isDefaultIndexer;


        #region Properties

        public Resource Resource
        {
            get { return resource; }
        }
        public bool IsDefaultIndexer
        {
            get { return isDefaultIndexer; }
        }

        #endregion


        #region Interface

        public ResourceValueIndexer(Resource resource, bool isDefaultIndexer)
        {
            if (resource == null)
            {
                throw new ArgumentNullException("resource");
            }

            this.resource = resource;
            this.isDefaultIndexer = isDefaultIndexer;
        }
        public ResourceValueIndexer(Resource resource)
            : this(resource, false) { }

        /// <summary>
        /// Named "Indexer" so languages that see indexers as properties find it under that name
        /// instead of the default Item.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Indexer")]
        public object this[int index]
        {
            get
            {
                // Any failure in the getter returns null instead of throwing. This covers a value
                // that is null or not an array, and an index out of range.
                try
                {
                    return this.Value.GetValue(index);
                }
                catch (Exception)
                {
                    return null;
                }
            }
            set
            {
                // Failures here, such as a bad index or an element of the wrong type, are rethrown
                // as ResourceException with ValueIndexerError and the original exception as the
                // inner one.
                try
                {
                    this.Value.SetValue(value, index);
                }
                catch (Exception e)
                {
                    throw new ResourceException(this.resource, ResourceExceptionType.ValueIndexerError,
                        "Ошибка при индексировании значения ресурса: неверный индекс при установке значения", e);
                }
            }
        }

        #endregion
        #region IManagedValue Members

        public System.Array Value
        {
            get
            {
                try
                {
                    // Yields null when the underlying value is not an array.
                    return (System.Array)this.Get();
                }
                catch (Exception)
                {
                    return null;
                }
            }
            set
            {
                // Assigns the whole array back to the resource value chosen by the flag.
                this.Set(value);
            }
        }

        public object Get()
        {
            if (isDefaultIndexer)
            {
                return resource.DefaultValue;
            }
            return resource.Value;
        }

        public void Set(object value)
        {
            if (isDefaultIndexer)
            {
                resource.DefaultValue = value;
            }
            else
            {
                resource.Value = value;
            }
        }

        #endregion
    }
}
