using System;
using System.Collections;
using System.Collections.Generic;

namespace Ralsavel.Core.Models
{
	/// <summary>
	/// Представляет объект, который последовательно опрашивает элементы и все их вложенные дочерние элементы
	/// в порядке глубины и возвращает те из них, которые проходят указанный фильтр.
	/// </summary>
	internal sealed class ModelNestedChildrenEnumerator : IEnumerator<object>
	{
		private object current;
		private ModelObjectFilter objectFilter;

		private bool filterPassed(object instance)
		{
			return ModelRules.FilterPassed(instance, this.objectFilter);
		}

		private void addEnumeratorForInstance(object instance)
		{
			// Children are enumerated with no filter, so the whole tree is walked and the filter
			// is only applied to what is returned.
			ModelChildrenEnumerator enumerator = new ModelChildrenEnumerator(instance, ModelObjectFilters.None);
			this.childrenEnumerators.Push(enumerator);
		}

		private bool processNext()
		{
			while (this.childrenEnumerators.Count > 0)
			{
				// The top of the stack is the deepest open level, which gives depth-first order.
				ModelChildrenEnumerator enumerator = this.childrenEnumerators.Peek();
				bool result = enumerator.MoveNext();

				if (result)
				{
					object propertyValue = enumerator.Current;

					if (!Object.ReferenceEquals(propertyValue, null))
					{
						bool isClass = ModelClassAttribute.IsDefined(propertyValue.GetType());

						// The child's enumerator is pushed before the filter check, so its
						// children are visited even when the child itself is filtered out.
						if (isClass)
						{
							// Это ключевой момент. Здесь текущий перечислитель получает вложенные дочерние элементы, посредством чего
							// получается последовательность в порядке глубины.
							addEnumeratorForInstance(propertyValue);
						}
						
						if (this.filterPassed(propertyValue))
						{
							this.current = propertyValue;
							return true;
						}
					}
				}
				else
				{
					// An exhausted level is removed and the loop goes back to its parent.
					this.childrenEnumerators.Pop();
				}
			}

			this.current = null;
			return false;
		}

		private Stack<ModelChildrenEnumerator> childrenEnumerators = new Stack<ModelChildrenEnumerator>();

		internal ModelNestedChildrenEnumerator(object instance, ModelObjectFilter objectFilter)
		{
			this.objectFilter = objectFilter;
			this.addEnumeratorForInstance(instance);
		}

		public object Current
		{
			get
			{
				// Before the first MoveNext or after the end, current is null, so reading it
				// throws.
				if (this.current == null)
					throw new InvalidOperationException();

				return this.current;
			}
		}

		public bool MoveNext()
		{
			return this.processNext();
		}

		public void Reset()
		{
			// The stack can't be rebuilt without the start instance, which is not stored, so Reset
			// is not supported.
			throw new NotSupportedException();
		}
		
		public void Dispose()
		{
		}
	}
}
