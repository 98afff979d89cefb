using System.Diagnostics.Contracts;

namespace Ralsavel.Core.Models
{
	/// <summary>
	/// Represents an object that provides information about a model object.
	/// </summary>
	[ContractClass(typeof(IModelObjectInfoContainerContract))]
	public interface IModelObjectInfoContainer
	{
		/// <summary>
		/// Gets information about the model object.
		/// </summary>
		ModelObjectInfo GetObjectInfo();
	}
}
