using Ralsavel.Core.Models.Definitions;
using Ralsavel.ObjectModel;

namespace Ralsavel.Core.Models.Registry
{
	public sealed class InferenceUnitRegistryItem : ObjectRegistryItem
	{
		/// <summary>
		/// This returns default, which is null for a reference type.
		/// </summary>
		public TypeDefinition TypeDefinition => default;
	}
}
