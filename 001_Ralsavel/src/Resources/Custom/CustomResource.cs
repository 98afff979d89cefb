/*
 * Abstract base for resources that hold a value object, write and read it through BinaryWriter and
 * BinaryReader, clone it and dispose of it. Each public entry point (Save, Load, Get, Set,
 * CanManageCloning) has a protected lower-case counterpart. save and load are abstract, so every
 * concrete subclass must supply them, while get, set, canManageCloning and clone are virtual.
 * Apart from Equals, the value-returning members return false, null or 0 as written, and the void
 * members take no action.
 */
using System;
using System.Diagnostics.Contracts;
using System.IO;
using Ralsavel.Resources.Controllers;

namespace Ralsavel.Resources.Custom
    {
    /// <summary>
    /// Deriving from MarshalByRefObject means an instance used from another application domain is
    /// reached through a proxy rather than copied.
    /// </summary>
    public abstract class CustomResource : MarshalByRefObject, ICustomResource
        {
        #region FIELDS

        private bool valueIsClone;
        /// <summary>
        /// value and isDisposed are protected, so subclasses read and write them directly;
        /// valueIsClone stays private.
        /// </summary>
        protected object value;
        protected bool isDisposed;

        #endregion /* FIELDS */



        #region PROPERTIES

        public bool IsDisposed
            {
            get
                {
                bool result;
                result = false;
                return result;
                }
            }

        public bool HasValue
            {
            get
                {
                bool result;
                result = false;
                return result;
                }
            }

        public bool ValueIsClone
            {
            get
                {
                bool result = false;
                return result;
                }
            }

        #endregion /* PROPERTIES */



        #region SAVE METHODS

        public void Save(Stream stream)
            {
            }

        /// <summary>
        /// Abstract, so each concrete subclass must provide its own writing logic;
        /// SerializableResource does.
        /// </summary>
        protected abstract void save(BinaryWriter writer);

        public void Save(BinaryWriter writer)
            {
            }

        #endregion /* SAVE METHODS */

        #region LOAD METHODS

        public void Load(Stream stream)
            {
            }

        protected abstract void load(BinaryReader reader);

        public void Load(BinaryReader reader)
            {
            }

        #endregion /* LOAD METHODS */

        #region SET / GET METHODS

        public object Get()
            {
            object result;
            result = null;
            return result;
            }

        protected void CheckDisposed()
            {
            }

        protected void DisposeValue()
            {
            }

        protected virtual object get()
            {
            object result;
            result = null;
            return result;
            }

        public void Set(object value)
            {
            }

        /// <summary>
        /// The overloads differ only by the useCloning flag. The protected set methods split the
        /// same way, and only their one-argument form is virtual.
        /// </summary>
        public void Set(object value, bool useCloning)
            {
            }

        protected virtual void set(object value)
            {
            }

        protected void set(object value, bool useCloning)
            {
            }

        public bool CanManageCloning(bool inFramingProcedure)
            {
            bool result;
            result = false;
            return result;
            }

        /// <summary>
        /// Virtual, so subclasses may decide this per type; DisposableCustomResource seals its
        /// override.
        /// </summary>
        protected virtual bool canManageCloning(bool inFramingProcedure)
            {
            var result = false;
            return result;
            }

        protected virtual object clone()
            {
            object result;
            result = null;
            return result;
            }

        #endregion /* SET / GET METHODS */



        #region DISPOSE

        public void Dispose()
            {
            }

        /// <summary>
        /// Virtual, so subclasses can add their own release steps.
        /// </summary>
        protected virtual void Dispose(bool disposing)
            {
            }

        #endregion /* DISPOSE */



        #region SERVICE METHODS

        public object Clone()
            {
            object result;
            result = null;
            return result;
            }

        /// <summary>
        /// Returns true only for the same reference.
        /// </summary>
        public override bool Equals(object obj)
            {
            bool result = ReferenceEquals(this, obj);
            return result;
            }

        /// <summary>
        /// Returns 0 for every instance. This agrees with the reference equality in Equals, because
        /// equal objects must share a hash code.
        /// </summary>
        public override int GetHashCode()
            {
            int result;
            result = 0;
            return result;
            }

        public override string ToString()
            {
            string result;
            result = null;
            return result;
            }

        #endregion /* SERVICE METHODS */
        }
    }
