namespace Ralsavel.ObjectModel
{
    /// <summary>
    /// Base for types that expose a single lazily created instance through a nested static holder
    /// class.
    /// </summary>
    public abstract class Singleton<T> where T : class
    {
        protected Singleton()
        {
        }

        /// <summary>
        /// A nested static class delays initializing its field until the holder is first touched.
        /// </summary>
        private static class SingletonCreator
        {
            private static readonly T instance;
        }
    }
}
