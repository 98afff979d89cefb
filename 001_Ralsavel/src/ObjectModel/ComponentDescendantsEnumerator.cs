/*
 * Enumerates every descendant of a component depth first, in pre-order, without including the
 * starting component. A stack holds one child enumerator per level: MoveNext advances the top one,
 * and when the item it returns reports IsComposite, that item's own children enumerator is pushed,
 * so its subtree is visited before its next sibling. An exhausted level is popped and disposed,
 * and MoveNext retries on the level below; when the stack empties, the field becomes null and the
 * walk ends. Whether the walk has finished is read from the current item being default, so the
 * items must never be default.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;

namespace Ralsavel.ObjectModel
{
    internal sealed class ComponentDescendantsEnumerator<TComponent>
        : IEnumerator<TComponent>
        where TComponent : IComponent<TComponent, IEnumerable<TComponent>>
    {
        /// <summary>
        /// Null before anything is pushed and again after the last level is popped; MoveNext treats
        /// null as the end of the walk.
        /// </summary>
        private Stack<IEnumerator<TComponent>> enumerators;
        /// <summary>
        /// Also serves as the finished flag: default means either not started yet or already past
        /// the end.
        /// </summary>
        private TComponent currentComponent;
        private bool isDisposed;

        [SuppressMessage("Microsoft.Design",
            "CA1006:DoNotNestGenericTypesInMemberSignatures",
            Justification =
                "Implementation of classes, which helps composites (ie IComponent)" +
                    "implementation is based on using of composite structure.")]
        private void pushEnumerator(IEnumerator<TComponent> enumerator)
        {
            Contract.Requires(enumerator != null);

            // The stack is created on demand, so it is rebuilt if popEnumerator has set it to
            // null.
            if (enumerators == null)
            {
                enumerators = new Stack<IEnumerator<TComponent>>();
            }

            enumerators.Push(enumerator);
        }

        private void popEnumerator()
        {
            Contract.Requires(enumerators != null);
            Contract.Requires(enumerators.Count > 0);

            // The popped enumerator is disposed here, so Dispose later only has to handle the
            // levels still on the stack.
            var enumerator = enumerators.Pop();
            enumerator.Dispose();

            // Setting the field to null lets MoveNext end the walk without peeking an empty stack.
            if (enumerators.Count == 0)
                enumerators = null;
        }

        [SuppressMessage("Microsoft.Design",
            "CA1006:DoNotNestGenericTypesInMemberSignatures",
            Justification =
                "Implementation of classes, which helps composites (ie IComponent)" +
                    "implementation is based on using of composite structure.")]
        private IEnumerator<TComponent> peekEnumerator()
        {
            Contract.Requires(enumerators != null);
            Contract.Requires(enumerators.Count > 0);

            return enumerators.Peek();
        }

        // ReSharper disable once CSharpWarnings::CS3001
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods",
            MessageId = "0", Justification = "Method has contract with 'requires'...")]
        // ReSharper disable once CSharpWarnings::CS3001
        [SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations",
            Justification =
                "Method doesn't help to do such things, because that is" +
                    " implementation of enumerator, which is exception safe by contract.")]
        private void checkDisposed()
        {
            Contract.Ensures(!isDisposed);
            Contract.EnsuresOnThrow<ObjectDisposedException>(isDisposed);
            Contract.EnsuresOnThrow<System.InvalidOperationException>(enumerationFinished);

            // The finished test runs before the disposal test, so reading Current before the first
            // MoveNext or after the end throws InvalidOperationException even on a disposed
            // enumerator.
            if (enumerationFinished)
            {
                throw new System.InvalidOperationException(
                            Resources.Resources.InvalidOperation_EnumerationFinished);
            }

            if (isDisposed)
            {
                throw new System.ObjectDisposedException(GetType().Name);
            }
        }

        private bool enumerationFinished
        {
            [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods",
                MessageId = "currentItem",
                Justification = "Such check is needed here.")]
            get { return Equals(currentComponent, default(TComponent)); }
        }

        // ReSharper disable once CSharpWarnings::CS3001
        [SuppressMessage("Microsoft.Design",
            "CA1011:ConsiderPassingBasesForLargeNumericQuantities", MessageId = "0",
            Justification =
                "We can't determine is parameter an object until we will check it.")]
        public ComponentDescendantsEnumerator(TComponent component)
        {
            Contract.Requires(component != null);

            // The root's children enumerator is pushed without asking IsComposite, so the root's
            // Descendants must be readable even when the root is a leaf.
            pushEnumerator(component.Descendants.GetEnumerator());
        }

        /// <summary>
        /// Throws until MoveNext has returned true, because currentComponent starts as default.
        /// </summary>
        public TComponent Current
        {
            get
            {
                Contract.Requires(!enumerationFinished);

                checkDisposed();
                return currentComponent;
            }
        }

        object IEnumerator.Current
        {
            get
            {
                Contract.Requires(!enumerationFinished);

                checkDisposed();
                return currentComponent;
            }
        }

        /// <summary>
        /// Disposes every enumerator left on the stack, then marks the object so that later
        /// MoveNext calls throw ObjectDisposedException.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            isDisposed = true;

            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (enumerators != null)
                {
                    foreach (var ie in enumerators)
                        ie.Dispose();
                    enumerators.Clear();
                }
            }
        }

        public void Reset()
        {
            // Restarting is not supported; a new walk needs a new enumerator from the enumerable.
            throw new System.NotSupportedException();
        }

        public bool MoveNext()
        {
            Contract.Ensures(!Contract.Result<bool>() || !enumerationFinished);

            if (isDisposed)
            {
                throw new System.ObjectDisposedException(GetType().Name);
            }

            if (enumerators == null)
            {
                currentComponent = default(TComponent);
                return false;
            }

            // Trace for a root with children B and D, where B is composite with child C: the calls
            // yield B and push B's enumerator, then yield C, then find B's level exhausted, pop it
            // and recurse to yield D, and finally pop the root level and return false.
            var currentEnumerator = peekEnumerator();
            if (currentEnumerator.MoveNext())
            {
                currentComponent = getNext(currentEnumerator);
                if (currentComponent.IsComposite)
                    pushEnumerator(currentComponent.Descendants.GetEnumerator());

                return true;
            }

            // Each exhausted level costs one recursive call, so a run of levels that all end
            // together recurses once per level.
            popEnumerator();

            currentComponent = default(TComponent);
            return MoveNext();
        }

        [SuppressMessage(
            "Microsoft.Design", "CA1011:ConsiderPassingBasesForLargeNumericQuantities",
            MessageId = "auto", Justification = "Can't understand!?")]
        private TComponent getNext(IEnumerator<TComponent> enumerator)
        {
            Contract.Requires(enumerator != null);
            Contract.Ensures(!Equals(Contract.Result<TComponent>(), default(TComponent)));

            var result = enumerator.Current;

            return result;
        }
    }
}
