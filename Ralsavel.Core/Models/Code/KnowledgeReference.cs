namespace Ralsavel.Core.Models.Code
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Illustrates a knowledge object that is referenced or is using second knowledge and 
    /// some of properties and/or triggered knowledge objects.
    /// </summary>
    [Serializable]
    public sealed class KnowledgeReference
    {
        /// <summary>
        /// Represents a referenced knowledge object.
        /// </summary>
        private readonly Knowledge knowledge;

        /// <summary>
        /// Represents a collection of referenced properties.
        /// </summary>
        private readonly KnowledgeReferencedPropertyCollection properties;

        /// <summary>
        /// Represents a collection of referenced triggered-knowledge objects.
        /// </summary>
        private readonly KnowledgeReferencedTriggerCollection triggers;

        /// <summary>
        /// Initializes a new instance of the <see cref="KnowledgeReference"/> class.
        /// </summary>
        /// <param name="accessProvider">The provider of freezing access for 
        /// collections of referenced properties and triggered-knowledge objects.</param>
        /// <param name="referencedKnowledge">Represents a referenced knowledge object.</param>
        internal KnowledgeReference(ObjectModel.FreezingAccessProvider accessProvider, Knowledge referencedKnowledge)
        {
            // The referenced knowledge is stored as given, with no null check here.
            this.knowledge = referencedKnowledge;
            // Both collections are built from the same access provider and the same referenced
            // knowledge, so properties and triggers are tied to one knowledge object.
            this.properties = new KnowledgeReferencedPropertyCollection(accessProvider, referencedKnowledge);
            this.triggers = new KnowledgeReferencedTriggerCollection(accessProvider, referencedKnowledge);
        }

        /// <summary>
        /// Gets a referenced knowledge object.
        /// </summary>
        public Knowledge Knowledge
        {
            get
            {
                return this.knowledge;
            }
        }

        /// <summary>
        /// Gets a collection of referenced properties.
        /// </summary>
        public KnowledgeReferencedPropertyCollection Properties
        {
            get
            {
                return this.properties;
            }
        }

        /// <summary>
        /// Gets a collection of referenced triggered-knowledge objects.
        /// </summary>
        public KnowledgeReferencedTriggerCollection Triggers
        {
            get
            {
                return this.triggers;
            }
        }

        /// <summary>
        /// Performs removing of referenced object with the specified name from the 
        /// knowledge's properties and triggers.
        /// </summary>
        /// <param name="name">The name of referenced object.</param>
        internal void Remove(string name)
        {
            // Both collections are walked because a name may be referenced from properties,
            // triggers or both. Each entry drops the name itself, so the entries of each
            // collection stay as they were.
            foreach (var property in this.Properties)
            {
                property.Remove(name);
            }

            foreach (var trigger in this.Triggers)
            {
                trigger.Remove(name);
            }
        }

        /// <summary>
        /// Performs renaming of referenced object from <paramref name="oldName"/> to 
        /// <paramref name="newName"/>.
        /// </summary>
        /// <param name="oldName">The old name of referenced object.</param>
        /// <param name="newName">The new name of referenced object.</param>
        internal void Rename(string oldName, string newName)
        {
            // Rename covers the same two collections as Remove, so renaming and removing reach the
            // same set of references.
            foreach (var property in this.Properties)
            {
                property.Rename(oldName, newName);
            }

            foreach (var trigger in this.Triggers)
            {
                trigger.Rename(oldName, newName);
            }
        }
    }
}
