namespace Ralsavel.Resources
{
    using System;

    /// <summary>
    /// Provides data for the <see cref="ResourceCollection.ResourceWasAdded"/> event.
    /// </summary>
    public sealed class ResourceEventArgs : EventArgs
    {
        #region Fields & attributes

        /// <summary>
        /// Written only by the two-argument constructor and exposed read-only afterwards.
        /// </summary>
        private Resource resource;

        private string name;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the resource that marked this event.
        /// </summary>
        public Resource Resource => resource;

        /// <summary>
        /// Gets the name of the resource that marked this event.
        /// </summary>
        public string Name => name;

        #endregion

        #region Create methods

        /// <summary>
        /// Initializes a new instance of the <see cref="ResourceEventArgs"/> class.
        /// </summary>
        public ResourceEventArgs() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="ResourceEventArgs"/> class with a specified instance of resource that marked this event and the collection of this resource.
        /// </summary>
        /// <param name="name">The name of the resource that was an argument of this event.</param>
        /// <param name="resource">The argument of this event.</param>
        public ResourceEventArgs(string name, Resource resource)
        {
            // The parameterless constructor leaves Name and Resource null. This one refuses null
            // for either, and checks name first.
            if (name == null)
                throw new ArgumentNullException(nameof(name));

            if (resource == null)
                throw new ArgumentNullException(nameof(resource));

            this.name = name;
            this.resource = resource;
        }

        #endregion
    }
}
