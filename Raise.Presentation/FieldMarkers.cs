using System;

namespace Raise.Presentation
{
    /// <summary>
    /// Marks a field whose object is never changed after it is initialized.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    internal sealed class ImmutableAttribute : Attribute
    {
    }

    /// <summary>
    /// Marks a field that holds one instance for the whole lifetime of its owner.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    internal sealed class PersistentInstanceAttribute : Attribute
    {
    }
}
