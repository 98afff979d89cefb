/*
 * A getter-only view of the context state: counter state, value and initialization, the current
 * and previous chain, and the object position. States compare through IEquatable. AsReadOnly
 * returns a state typed as this getter-only interface.
 */
using System;
using System.Diagnostics.Contracts;

namespace Raise.Language.RStates
{
    [ContractClass(typeof(Internal.IRStateContextStateContract))]
    public interface IRStateContextState : IEquatable<IRStateContextState>
    {
        CounterState CounterState { get; }

        CounterValue CounterValue { get; }

        CounterInitializedState CounterInitializedState { get; }

        CurrentChain CurrentChain { get; }

        PreviousChain PreviousChain { get; }

        ObjectPosition ObjectPosition { get; }

        [Pure]
        IRStateContextState AsReadOnly();
    }
}
