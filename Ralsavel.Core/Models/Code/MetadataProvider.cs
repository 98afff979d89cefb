namespace Ralsavel.Core.Models.Code
{
    using System;
    using Ralsavel.ObjectModel;

    /// <summary>
    /// Represents a <see cref="MetadataSetter"/>.
    /// </summary>
    [Serializable]
    public sealed class MetadataSetter
    {
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the value of setter.
        /// </summary>
        /// <value>The value.</value>
        public object Value { get; set; }
    }

    /// <summary>
    /// Represents a provider of <see cref="Metadata"/> behavior.
    /// </summary>
    [Serializable]
    public class MetadataProvider
    {
        /// <summary>
        /// Gets the collection of <see cref="MetadataSetter"/>.
        /// </summary>
        public ObjectCollection<MetadataSetter> Setters { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="MetadataProvider"/> class.
        /// </summary>
        public MetadataProvider()
        {
            this.Setters = new ObjectCollection<MetadataSetter>();
        }

        /// <summary>
        /// Sets the <see cref="System.Object"/> with the specified name.
        /// </summary>
        /// <value>
        /// This property always creates new metadata with specified value.
        /// </value>
        public object this[string name]
        {
            set
            {
                var setter = new MetadataSetter { Name = name, Value = value };
                this.Setters.Add(setter);
            }
        }
    }
}
