using System;
using System.Reflection;

namespace Ralsavel.ObjectModel
{
    /// <summary>
    /// Specifies base scheme of singleton pattern that is thread-safe.
    /// </summary>
    /// <typeparam name="T">Type of target singleton.</typeparam>
    public abstract class Singleton<T> where T : class
    {
        /// <summary>
        /// Initializes new instance of <see cref="Singleton&lt;T&gt;"/>. Specifies singleton pattern.
        /// </summary>
        protected Singleton() { }

        /// <summary>
        /// Gets instance of specified generic target singleton.
        /// </summary>
        public static T Instance
        {
            get { return Singleton<T>.SingletonCreator.Instance; }
        }

        private static class SingletonCreator
        {
            /// <summary>
            /// The nested class holds the instance, so the non-public parameterless constructor of
            /// T runs once, on the first read of Instance, with the CLR's type initializer
            /// providing thread safety; a T without such a constructor makes that read throw
            /// TypeInitializationException.
            /// </summary>
            private static readonly T instance = (typeof(T))
                .GetConstructor(
                    BindingFlags.NonPublic | BindingFlags.Instance,
                    null,
                    new Type[0],
                    new ParameterModifier[0])
                .Invoke(null) as T;

            public static T Instance
            {
                get { return instance; }
            }
        }
    }
}
