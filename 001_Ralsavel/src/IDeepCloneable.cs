using System;

namespace Ralsavel
{
    /// <summary>
    /// Represents an extended <see cref="System.ICloneable" /> interface
    /// for the initiation of the full cloning of an object.
    /// </summary>
    public interface IDeepCloneable : ICloneable
    {
        /// <summary>
        /// Unlike Clone, this is meant to copy nested objects as well.
        /// </summary>
        Object DeepClone();
    }
}
