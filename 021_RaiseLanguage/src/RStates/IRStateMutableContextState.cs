/*
 * The writable form of the context state. Each property is redeclared with a setter, and
 * INotifyPropertyChanged reports changes. Equality is still defined against the read-only
 * interface, so mutable and read-only states can be compared.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.Contracts;

namespace Raise.Language.RStates
{
    [ContractClass(typeof(Internal.IRStateMutableContextStateContract))]
    public interface IRStateMutableContextState : IRStateContextState, IEquatable<IRStateContextState>, INotifyPropertyChanged
    {
        new CounterState CounterState { get; set; }

        new CounterValue CounterValue { get; set; }

        new CounterInitializedState CounterInitializedState { get; set; }

        new CurrentChain CurrentChain { get; set; }

        new PreviousChain PreviousChain { get; set; }

        new ObjectPosition ObjectPosition { get; set; }
    }
}
