/*
 * Base for registry entries whose key is fixed at construction. Validate repeats the check at run
 * time, so an invalid key throws ArgumentException whether or not contracts are enforced.
 */
using System.Diagnostics.Contracts;

namespace Ralsavel.ObjectModel
{
    public abstract class ObjectRegistryItem
    {
        private readonly RegistryKey key;
        public RegistryKey Key
        {
            get
            {
                Contract.Ensures(Contract.Result<RegistryKey>().IsValid());

                var result = key;
                return result;
            }
        }

        protected ObjectRegistryItem(RegistryKey key)
        {
            Contract.Requires(key.IsValid());

            key.Validate();

            this.key = key;
        }
    }
}
