/*
 * Walks every descendant of a component depth-first, yielding each node before its children, with
 * a stack of child enumerators standing for the path down from the root. The constructor seeds the
 * stack with the root's children, so the root itself is never yielded. Each MoveNext advances the
 * top enumerator and pushes the children of a composite result, so the next call descends into
 * them. Exhausted enumerators are popped and disposed until one yields or the stack empties, and
 * an empty stack means the walk is over. Dispose releases whatever enumerators are still stacked.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Ralsavel.ObjectModel
{
	internal sealed class ComponentDescendantsEnumerator<TComponent> :
		IEnumerator<TComponent>
		where TComponent : IComponent<TComponent, IEnumerable<TComponent>>
	{
		#region Закрытые поля

		private TComponent currentComponent;
        private bool isDisposed;

        #endregion Закрытые поля

        #region Закрытые методы

        private void pushEnumerator(IEnumerator<TComponent> enumerator)
		{
			enumerators.Push(enumerator);
		}

		private void popEnumerator()
		{
			IEnumerator<TComponent> enumerator = enumerators.Pop();

			enumerator.Dispose();
        }

        private IEnumerator<TComponent> peekEnumerator()
        {
            return enumerators.Peek();
        }

        private void checkDisposed()
        {
            if (isDisposed)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
        }

        #endregion Закрытые методы

        #region Закрытые свойства

        private bool enumerationFinished
		{
			get { return enumerators.Count == 0; }
		}

        #endregion Закрытые свойства

        #region Поля

        private Stack<IEnumerator<TComponent>> enumerators =
			new Stack<IEnumerator<TComponent>>();

		#endregion Поля

		#region Конструирование

		public ComponentDescendantsEnumerator(TComponent component)
		{
			// A null or non-composite root leaves the stack empty, so the first MoveNext returns
			// false.
			if (component != null && component.IsComposite)
			{
                IEnumerator<TComponent> enumerator =
					component.Children.GetEnumerator();

				// If the push fails, the enumerator would belong to nothing, so it is disposed
				// before the exception is rethrown.
				try
				{
					pushEnumerator(enumerator);
				}
				catch (Exception)
				{
					enumerator.Dispose();

					throw;
				}
			}
		}

		#endregion Конструирование

		#region Интерфейс IEnumerator

		#region Свойства

		public TComponent Current
		{
            get { return currentComponent; }
		}

		object IEnumerator.Current
		{
			get { return Current; }
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		private void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (enumerators != null)
				{
					foreach (IEnumerator<TComponent> enumerator in enumerators)
					{
						enumerator.Dispose();
					}

					// Setting the stack to null makes a second Dispose do nothing, while the
					// object stays marked as disposed.
					enumerators = null;
					isDisposed = true;
				}
			}
		}

		#endregion Свойства

		#region Методы

		public void Reset()
		{
			throw new NotSupportedException();
		}

		public bool MoveNext()
		{
            // For a root with children A (holding A1) and B, successive calls yield A, A1 and B,
            // then return false with Current set to the default value.
            checkDisposed();

            if (enumerationFinished)
			{
				return false;
            }

            IEnumerator<TComponent> enumerator = peekEnumerator();

            currentComponent = getNext(enumerator);

            // True whenever getNext produced a component, because getNext only empties the stack
            // after it has exhausted every level.
            return !enumerationFinished;
		}

        private TComponent getNext(IEnumerator<TComponent> enumerator)
		{
            // Recurses once for each exhausted level it pops, so the recursion depth is bounded by
            // the depth of the tree.
            if (enumerator.MoveNext())
            {
                TComponent current = enumerator.Current;

                // Pushing here makes the next MoveNext start inside this component's children
                // before moving on to its later siblings.
                if (current.IsComposite)
                {
                    IEnumerator<TComponent> newEnumerator =
                        current.Children.GetEnumerator();

                    pushEnumerator(newEnumerator);
                }

                return current;
            }
            else
            {
                popEnumerator();

                if (enumerationFinished)
                {
                    return default(TComponent);
                }

                IEnumerator<TComponent> next = peekEnumerator();

                return getNext(next);
            }
        }

        #endregion Методы

        #endregion Интерфейс IEnumerator
    }
}
