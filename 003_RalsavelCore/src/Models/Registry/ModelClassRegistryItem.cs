using System.Diagnostics.Contracts;
using Ralsavel.ObjectModel;

namespace Ralsavel.Core.Models.Registry
{
	public sealed class ModelClassRegistryItem : ObjectRegistryItem
	{
		[ContractInvariantMethod]
		private void ObjectInvariant()
		{
			// The textName field must never be null whenever the invariant is checked.
			Contract.Invariant(textName != null);
		}
	}
}
