/*
 * Binds this abstract class to IModelObjectInfoContainer through the Code Contracts
 * ContractClassFor attribute, so conditions written in its explicit GetObjectInfo implementation
 * apply to every implementer of the interface.
 */
using System.Diagnostics.Contracts;

namespace Ralsavel.Core.Models
{
    /// <summary>
    /// Класс контрактов для интерфейса <see cref="IModelObjectInfoContainer" />.
    /// </summary>
    [ContractClassFor(typeof(IModelObjectInfoContainer))]
    internal abstract class IModelObjectInfoContainerContract : IModelObjectInfoContainer
    {
        protected IModelObjectInfoContainerContract()
        {
        }

        ModelObjectInfo IModelObjectInfoContainer.GetObjectInfo()
        {
            return default(ModelObjectInfo);
        }
    }
}
