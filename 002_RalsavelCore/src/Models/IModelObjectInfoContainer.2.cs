/*
 * Declares a contract for model objects that can return their ModelObjectInfo on request.
 */
namespace Ralsavel.Core.Models
{
    public interface IModelObjectInfoContainer 
    {
        ModelObjectInfo GetObjectInfo();
    }
}
