using System;
using System.Diagnostics.Contracts;
using Raise.Language.Model;
using Raise.Language.Rules;

namespace Raise.Language.RStates
{
    /// <summary>
    /// Read view of the executor's counter, chain and object position state; equality compares
    /// these values.
    /// </summary>
    public interface IRStateContextState : IEquatable<IRStateContextState>
    {
        /// <summary>
        /// A <see cref="CounterState"/> value, which represents
        /// the state of the counter (<see cref="ICounter"/>),
        /// whether it is incremented or not.
        /// </summary>
        CounterState CounterState { get; }

        /// <summary>
        /// A <see cref="CounterValue"/> value, which represents
        /// the value the counter (<see cref="ICounter"/>) holds.
        /// </summary>
        CounterValue CounterValue { get; }

        /// <summary>
        /// A <see cref="CounterInitializedState"/> value, which represents
        /// whether the counter (<see cref="ICounter"/>) is initialized or not.
        /// </summary>
        CounterInitializedState CounterInitializedState { get; }

        /// <summary>
        /// A <see cref="CurrentChain"/> value, which represents
        /// the current chain, the codetor executes (codetor 2000 only).
        /// </summary>
        CurrentChain CurrentChain { get; }

        /// <summary>
        /// A <see cref="PreviousChain"/> value, which represents
        /// the chain, which was executed before the current one
        /// (codetor 2000 only).
        /// </summary>
        PreviousChain PreviousChain { get; }

        /// <summary>
        /// A <see cref="ObjectPosition"/> value, which represents
        /// the position of an object in front of the codetor.
        /// </summary>
        ObjectPosition ObjectPosition { get; }

        /// <summary>
        /// Creates a new <see cref="IRStateContextState"/> instance.
        /// This instance is read-only.
        /// </summary>
        [Pure]
        IRStateContextState AsReadOnly();
    }
}
