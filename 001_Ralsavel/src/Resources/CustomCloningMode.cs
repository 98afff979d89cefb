namespace Ralsavel.Resources
{
    /// <summary>
    /// Controls whether the custom provider uses a resource's own cloning procedure.
    /// </summary>
    public enum CustomCloningMode
    {
        /// <summary>
        /// Defines that to clone a current object, a custom object provider
        /// uses a custom cloning procedure if is possible.
        /// </summary>
        Default,

        /// <summary>
        /// Defines that to clone a current object, a custom object provider
        /// uses a custom cloning procedure if is possible; otherwise, it
        /// will be throws an exception of the type
        /// <see cref="ResourceCollectionException" />.
        /// </summary>
        CloneIfPossible,

        /// <summary>
        /// Defines that to clone a current object, a custom object provider
        /// uses not a custom cloning procedure.
        /// </summary>
        NeverClone
    }
}
