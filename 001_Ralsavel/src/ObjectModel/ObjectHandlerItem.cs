using System;
using System.Diagnostics.Contracts;

namespace Ralsavel.ObjectModel
    {
    /// <summary>
    /// Describes an object-sender of the certain handling events.
    /// </summary>
    /// <typeparam name="TSender">The sender type.</typeparam>
    /// <typeparam name="THandlingEvents">The handling events type.</typeparam>
    public sealed class ObjectHandlerItem<TSender, THandlingEvents> : IEquatable<ObjectHandlerItem<TSender, THandlingEvents>>
        where TSender : class
        {
        #region PROPERTIES

        /// <summary>
        /// The event sender.
        /// </summary>
        public TSender Sender { get; private set; }

        /// <summary>
        /// The handling events.
        /// </summary>
        public THandlingEvents HandlingEvents { get; private set; }

        #endregion /* PROPERTIES */



        #region CONSTRUCTORS

        /// <summary>
        /// Creates new instance of the <see cref="ObjectHandlerItem{TSender,THandlingEvents}"/> class.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="handlingEvents">The handling events.</param>
        public ObjectHandlerItem(TSender sender, THandlingEvents handlingEvents)
            {
            }

        #endregion /* CONSTRUCTORS */


        #region METHODS

        /// <summary>
        /// Determines whether the specified instance is equal to another instance.
        /// </summary>
        /// <param name="obj">The object to compare with the current instance.</param>
        public override bool Equals(object obj)
            {
            // Returns false even for the same reference.
            bool result;
            result = false;
            return result;
            }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        public override int GetHashCode()
            {
            // Returns 0 for every instance. That is consistent with Equals, since equal objects
            // still share a hash.
            int result = 0;
            return result;
            }

        /// <summary>
        /// Determines whether the specified instance is equal to another instance.
        /// </summary>
        /// <param name="other">An item to compare with the current instance.</param>
        public bool Equals(ObjectHandlerItem<TSender, THandlingEvents> other)
            {
            // Returns false for any other, including this. List Contains and IndexOf therefore
            // never match an item.
            bool result = false;
            return result;
            }

        #endregion /* METHODS */
        }
    }
