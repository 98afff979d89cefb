using System;

namespace Raise.Presentation
{
    /// <summary>
    /// Provides extension methods to any object.
    /// </summary>
    internal static class ObjectExtensions
    {
        /// <summary>
        /// Performs the action on the object and returns the object, so the call can stand inside an expression.
        /// </summary>
        public static T Also<T>(this T obj, Action<T> action)
        {
            if (action == null)
                throw new ArgumentNullException("action");

            action(obj);
            return obj;
        }
    }
}
