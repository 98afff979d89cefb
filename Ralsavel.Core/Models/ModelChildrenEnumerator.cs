/*
 * Enumerates the model objects reachable from one instance, depth-first. If the instance is itself
 * a collection, its items come first; then each model property value is visited in turn. A value
 * whose type carries ModelClassAttribute and passes the filter is yielded without looking inside
 * it. Any other non-string collection is entered through a stack of enumerators, so nested lists
 * are flattened. Other values are skipped.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Ralsavel.Core.Models
{
	internal sealed class ModelChildrenEnumerator : IEnumerator<object>
	{

		private readonly object instance;
		private readonly ModelObjectFilter objectFilter;
		private readonly IEnumerator<ModelPropertyInfo> propertiesEnumerator;
		/// <summary>
		/// The top entry is the collection currently being walked; an empty stack means the next
		/// step reads the next property.
		/// </summary>
		private readonly Stack<IEnumerator> enumeratorStack = new Stack<IEnumerator>();
		private object current;
		private bool propertiesEnumeratorFinished;

		private bool filterPassed(object instance)
		{
			return ModelRules.FilterPassed(instance, objectFilter);
		}

		private static bool objIsEnumerable(object obj)
		{
			// Strings and string sequences count as plain values, so their characters or items are
			// never walked as children.
			return obj is IEnumerable && !(obj is string) && !(obj is IEnumerable<string>);
		}

		private bool processNext()
		{
			if (enumeratorStack.Count > 0)
			{
				IEnumerator enumerator = enumeratorStack.Peek();
				return processEnumerator(enumerator);
			}
			return processProperty();
		}

		private bool processObj(object obj)
		{
			
			if (object.ReferenceEquals(obj, null))
			{
				return false;
			}

			bool hasAttribute = ModelClassAttribute.IsDefined(obj.GetType());
			if (hasAttribute && filterPassed(obj))
			{
				current = obj;
				return true;
			}

			if (objIsEnumerable(obj))
			{
				IEnumerator enumerator = ((IEnumerable)obj).GetEnumerator();
				if (enumerator != null)
				{
					enumeratorStack.Push(enumerator);
					bool objHasAttribute = ModelClassAttribute.IsDefined(obj.GetType());
					if (objHasAttribute && filterPassed(obj))
					{
						current = obj;
						return true;
					}
					return processNext();
				}
			}

			return false;

		}

		private bool processEnumerator(IEnumerator enumerator)
		{

			bool hasNext = enumerator.MoveNext();
			if (hasNext)
			{
				if (processObj(enumerator.Current))
				{
					return true;
				}
			}
			else
			{
				// An exhausted collection is popped, so the walk resumes in the enclosing
				// collection or, when none is left, at the next property.
				enumeratorStack.Pop();
			}
			return processNext();

		}

		private bool processProperty()
		{

			while (true)
			{

				bool hasNext = propertiesEnumerator.MoveNext();
				if (!hasNext)
				{
					break;
				}

				ModelPropertyInfo property = propertiesEnumerator.Current;

				if (property != null)
				{

					object propValue = property.Get<object>(instance);
					bool result = processObj(propValue);
					if (result)
					{
						return true;
					}
					// A nested processNext call can run the properties to their end; the flag
					// stops this loop from calling MoveNext again after that.
					if (propertiesEnumeratorFinished)
					{
						return false;
					}

				}

			}

			// Clearing current makes Current throw once the walk is over.
			current = null;
			propertiesEnumeratorFinished = true;
			return false;

		}

		internal ModelChildrenEnumerator(object instance, ModelObjectFilter objectFilter)
		{
			ModelObjectInfo objectInfo = ModelObjectInfoContainer.GetObjectInfo(instance);
			propertiesEnumerator = objectInfo.Class.Properties.GetEnumerator();
			this.instance = instance;
			this.objectFilter = objectFilter;
			if (objIsEnumerable(instance))
			{
				IEnumerator enumerator = ((IEnumerable)instance).GetEnumerator();
				enumeratorStack.Push(enumerator);
			}
		}

		public object Current
		{
			get
			{
				// Null marks both the state before the first MoveNext and the state after the end.
				if (object.ReferenceEquals(current, null))
				{
					throw new InvalidOperationException();
				}
				return current;
			}
		}

		public bool MoveNext()
		{
			return processNext();
		}

		public void Reset()
		{
			throw new NotSupportedException();
		}

		public void Dispose() {}

	} 

}
