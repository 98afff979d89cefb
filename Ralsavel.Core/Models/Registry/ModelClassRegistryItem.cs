/*
 * Registry entry for a model class that pairs a registry key with the class's display name, which
 * is set once in the constructor and kept non-null.
 */
using System.Diagnostics.Contracts;
using Ralsavel.ObjectModel;

namespace Ralsavel.Core.Models.Registry
{
	public sealed class ModelClassRegistryItem : ObjectRegistryItem
	{
		private readonly string textName;

		/// <summary>
		/// Текстовое (отображаемое) имя класса модели.
		/// </summary>
		public string TextName
		{
			get { return textName; }
		}

		public ModelClassRegistryItem(RegistryKey key, string textName) : base(key)
		{
			// A null name throws ArgumentNullException, so no item is built without a name.
			Contract.Requires<System.ArgumentNullException>(textName != null);

			this.textName = textName;
		}

		/// <summary>
		/// Code Contracts invariant method; the contract tools check after each public member that
		/// textName is still non-null.
		/// </summary>
		[ContractInvariantMethod]
		private void ObjectInvariant()
		{
			Contract.Invariant(textName != null);
		}
	}
}
