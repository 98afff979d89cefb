namespace Ralsavel.Core.Models.Code
{
    using System;
    using Ralsavel.ObjectModel;

    /// <summary>
    /// Represents a provider of <see cref="Resource"/> behavior.
    /// </summary>
    [Serializable]
    public class ResourceProvider
    {
        /// <summary>
        /// Gets the collection of <see cref="ResourceSetter"/>.
        /// </summary>
        public ObjectCollection<ResourceSetter> Setters { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ResourceProvider"/> class.
        /// </summary>
        public ResourceProvider()
        {
            this.Setters = new ObjectCollection<ResourceSetter>();
        }

        /// <summary>
        /// Sets the <see cref="System.Object"/> with the specified name.
        /// </summary>
        /// <value>
        /// This property always creates a new resource with specified value.
        /// </value>
        public object this[string name]
        {
            set
            {
                var setter = new ResourceSetter { Name = name, Type = value != null ? value.GetType().FullName : null, Value = value };
                this.Setters.Add(setter);
            }
        }
    }
}
