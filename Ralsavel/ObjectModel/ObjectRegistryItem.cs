/*
 * Base for registry items holding a RegistryKey fixed at construction; the key is validated before
 * storing, so a throwing Validate leaves no instance.
 */
namespace Ralsavel.ObjectModel
{
    using Ralsavel.Resources;

    public abstract class ObjectRegistryItem
    {
        #region Fields & attributes

        private readonly RegistryKey key;

        #endregion

        #region Properties

        public RegistryKey Key => key;

        #endregion

        #region Create methods

        protected ObjectRegistryItem(RegistryKey key)
        {
            key.Validate();
            this.key = key;
        }

        #endregion
    }
}
