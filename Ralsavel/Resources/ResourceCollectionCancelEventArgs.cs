/*
 * Cancelable event arguments carrying a name and the ResourceCollection it concerns, with Cancel
 * coming from CancelEventArgs. Name and Collection are set only by the constructors: the two that
 * take them reject null for either, while the parameterless and cancel-only ones leave both null.
 */
using System;
using System.ComponentModel;

namespace Ralsavel.Resources
{
	public sealed class ResourceCollectionCancelEventArgs : CancelEventArgs
	{
        #region Свойства

        private ResourceCollection collection;

        public ResourceCollection Collection
        {
            get { return collection; }
        }

        private string name;

        public string Name
        {
            get { return name; }
        }

        #endregion Свойства

        #region Конструирование

        /// <summary>
        /// Cancel starts false here, and Name and Collection stay null with no way to set them
        /// later.
        /// </summary>
        public ResourceCollectionCancelEventArgs()
        { }

        public ResourceCollectionCancelEventArgs(bool cancel)
            : base(cancel)
        { }
        
        public ResourceCollectionCancelEventArgs(string name, ResourceCollection collection)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            if (collection == null)
            {
                throw new ArgumentNullException("collection");
            }

            this.name = name;
            this.collection = collection;
        }

        public ResourceCollectionCancelEventArgs
			(string name, ResourceCollection collection, bool cancel)
			: base(cancel)
		{
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            if (collection == null)
            {
                throw new ArgumentNullException("collection");
            }

            this.name = name;
            this.collection = collection;
        }

        #endregion Конструирование
    }
}
