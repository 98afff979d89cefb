/*
 * Declares untyped get and set access to a value, and an extension adding a set overload with a
 * cloning switch and a cloning-capability query.
 */
using System.Diagnostics.Contracts;

namespace Ralsavel.Resources
{
    public interface IManagedValue
    {
        object Get();

        void Set(object value);
    }

    public interface IManagedCloneableValue : IManagedValue
    {
        void Set(object value, bool useCloning);

        bool CanManageCloning(bool inFramingProcedure);
    }
}
