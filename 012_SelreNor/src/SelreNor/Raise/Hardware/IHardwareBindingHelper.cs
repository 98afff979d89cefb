/*
 * Declares one method, RegisterType, whose implementers return a RegistryKey.
 */
using Ralsavel.ObjectModel;

namespace SelreNor.Raise.Hardware
{
    public interface IHardwareBindingHelper
    {
        RegistryKey RegisterType();
    }
}
