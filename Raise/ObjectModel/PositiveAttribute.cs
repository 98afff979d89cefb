using System;

namespace Raise.ObjectModel
{
    /// <summary>
    /// Marks a parameter that takes only values greater than zero.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class PositiveAttribute : Attribute
    {
    }
}
