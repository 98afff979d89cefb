/*
 * Cancelable event arguments that optionally pair a resource with a name. Resource and Name stay
 * null with the two constructors that take neither.
 */
using System;
using System.ComponentModel;

namespace Ralsavel.Resources
{
    public sealed class ResourceCancelEventArgs : CancelEventArgs
    {
        #region Properties.

        private Resource resource;  public Resource Resource    { get { return this.resource; } }
        private string   name;      public string   Name        { get { return this.name; } }

        #endregion
        #region Constructors.

        public ResourceCancelEventArgs() : base() { }

        public ResourceCancelEventArgs(bool cancel) : base(cancel) { }

        public ResourceCancelEventArgs(string name, Resource resource)
            : base()
        {
            // When a pair is given, both halves are required: a null name or null resource throws
            // ArgumentNullException before any field is set, with name checked first.
            if (name == null)       throw new ArgumentNullException("name");
            if (resource == null)   throw new ArgumentNullException("resource");

            this.name = name;
            this.resource = resource;
        }

        public ResourceCancelEventArgs(string name, Resource resource, bool cancel)
            : base(cancel)
        {
            if (name == null)       throw new ArgumentNullException("name");
            if (resource == null)   throw new ArgumentNullException("resource");

            this.name = name;
            this.resource = resource;
        }

        #endregion
    }
}
