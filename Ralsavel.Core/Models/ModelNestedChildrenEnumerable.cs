/*
 * Reusable enumerable over a model object's nested children. Each GetEnumerator call creates a
 * fresh ModelNestedChildrenEnumerator from the stored instance and filter, so the sequence can be
 * iterated more than once.
 */
using System.Collections;
using System.Collections.Generic;

namespace Ralsavel.Core.Models
{
	internal sealed class ModelNestedChildrenEnumerable : IEnumerable<object>
	{
		private readonly object instance;
		private readonly ModelObjectFilter objectFilter;

		internal ModelNestedChildrenEnumerable(object instance, ModelObjectFilter objectFilter)
		{
			this.instance = instance;
			this.objectFilter = objectFilter;
		}

		public IEnumerator<object> GetEnumerator()
		{
			return new ModelNestedChildrenEnumerator(instance, objectFilter);
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
