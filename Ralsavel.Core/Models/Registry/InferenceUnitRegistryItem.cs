/*
 * Registry entry for an inference unit that binds a registry key, passed to ObjectRegistryItem, to
 * the type definition implementing the unit, fixed at construction.
 */
using Ralsavel.Core.Models.Definitions;
using Ralsavel.ObjectModel;

namespace Ralsavel.Core.Models.Registry
{
	public sealed class InferenceUnitRegistryItem : ObjectRegistryItem
	{
		private readonly TypeDefinition typeDefinition;

		/// <summary>
		/// Определение типа, реализующего модуль логического вывода.
		/// </summary>
		public TypeDefinition TypeDefinition => typeDefinition;

		public InferenceUnitRegistryItem(RegistryKey key, TypeDefinition typeDefinition) : base(key)
		{
			// A null definition is rejected before the field is set, so TypeDefinition never
			// returns null on a constructed item.
			if (typeDefinition == null)
			{
				throw new System.ArgumentNullException("typeDefinition");
			}
			this.typeDefinition = typeDefinition;
		}
	}
}
