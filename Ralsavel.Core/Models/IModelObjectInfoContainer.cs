/*
 * Declares an interface that returns an object's model information, and links it to an abstract
 * Code Contracts contract class.
 */
namespace Ralsavel.Core.Models
{
	[System.Diagnostics.Contracts.ContractClass(typeof(IModelObjectInfoContainerContract))]
	public interface IModelObjectInfoContainer
	{
		/// <summary>
		/// Получает информацию о данном объекте.
		/// </summary>
		/// <returns></returns>
		ModelObjectInfo GetObjectInfo();
	}

	internal abstract class IModelObjectInfoContainerContract : IModelObjectInfoContainer
	{
		ModelObjectInfo IModelObjectInfoContainer.GetObjectInfo()
		{
			// The body states no contract conditions, so a direct call only throws
			// NotSupportedException.
			throw new System.NotSupportedException();
		}
	}
}
