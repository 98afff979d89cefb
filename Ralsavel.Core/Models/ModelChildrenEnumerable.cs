using System.Collections.Generic;
using System.Linq;

namespace Ralsavel.Core.Models
{
	/// <summary>
	/// Provides children enumeration functionality.
	/// </summary>
	internal sealed class ModelChildrenEnumerable : IEnumerable<object>
	{
		#region Fields
		private readonly object instance;
		private readonly ModelObjectFilter objectFilter;
		#endregion

		#region Construction
		/// <summary>
		/// Initializes instance of <see cref="ModelChildrenEnumerable"/> class by instance and filter.
		/// </summary>
		/// <param name="instance">Instance, whose children must be enumerated.</param>
		/// <param name="objectFilter">Objects filter, that allows to specify which objects must be excluded from enumeration.</param>
		internal ModelChildrenEnumerable(object instance, ModelObjectFilter objectFilter)
		{
			this.instance = instance;
			this.objectFilter = objectFilter;
		}
		#endregion

		#region Methods
		/// <summary>
		/// <inheritdoc cref="IEnumerable{T}.GetEnumerator"/>
		/// </summary>
		/// <returns><inheritdoc cref="IEnumerable{T}.GetEnumerator"/></returns>
		public IEnumerator<object> GetEnumerator()
		{
			return new ModelChildrenEnumerator(instance, objectFilter);
		}
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
		#endregion
	}
}
