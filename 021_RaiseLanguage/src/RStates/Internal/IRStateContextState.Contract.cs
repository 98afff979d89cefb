/*
 * A contract class bound to IRStateContextState by ContractClassFor and by the interface's
 * ContractClass attribute. It states no Requires or Ensures conditions; each member only returns
 * its type's default value. It is public and abstract, and the mutable state's contract class
 * derives from it.
 */
#region Using Directives

using System;
using System.Diagnostics.Contracts;

#endregion

namespace Raise.Language.RStates.Internal
{
    [ContractClassFor(typeof(IRStateContextState))]
    public abstract class IRStateContextStateContract : IRStateContextState
    {
        CounterState IRStateContextState.CounterState { get { return default(CounterState); } }

        CounterValue IRStateContextState.CounterValue { get { return default(CounterValue); } }

        CounterInitializedState IRStateContextState.CounterInitializedState { get { return default(CounterInitializedState); } }

        CurrentChain IRStateContextState.CurrentChain { get { return default(CurrentChain); } }

        PreviousChain IRStateContextState.PreviousChain { get { return default(PreviousChain); } }

        ObjectPosition IRStateContextState.ObjectPosition { get { return default(ObjectPosition); } }

        IRStateContextState IRStateContextState.AsReadOnly()
        {
            return default(IRStateContextState);
        }

        /// <summary>
        /// Equality comes from IEquatable&lt;IRStateContextState&gt;, which the interface extends.
        /// </summary>
        bool IEquatable<IRStateContextState>.Equals(IRStateContextState other)
        {
            return default(bool);
        }
    }
}
