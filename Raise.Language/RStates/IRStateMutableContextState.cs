using System.Diagnostics.Contracts;
using System.ComponentModel;
using Raise.Language.Model;

namespace Raise.Language.RStates
{
    /// <summary>
    /// Writable form of the context state; changes are reported through PropertyChanged.
    /// </summary>
    public interface IRStateMutableContextState :
        IRStateContextState, INotifyPropertyChanged
    {
        /// <summary>
        /// A <see cref="CounterState"/> value, which represents
        /// the state of the counter (<see cref="ICounter"/>),
        /// whether it is incremented or not.
        /// </summary>
        new CounterState CounterState { get; set; }

        /// <summary>
        /// A <see cref="CounterValue"/> value, which represents
        /// the value the counter (<see cref="ICounter"/>) holds.
        /// </summary>
        new CounterValue CounterValue { get; set; }

        /// <summary>
        /// A <see cref="CounterInitializedState"/> value, which represents
        /// whether the counter (<see cref="ICounter"/>) is initialized or not.
        /// </summary>
        new CounterInitializedState CounterInitializedState { get; set; }

        /// <summary>
        /// A <see cref="CurrentChain"/> value, which represents
        /// the current chain, the codetor executes (codetor 2000 only).
        /// </summary>
        new CurrentChain CurrentChain { get; set; }

        /// <summary>
        /// A <see cref="PreviousChain"/> value, which represents
        /// the chain, which was executed before the current one
        /// (codetor 2000 only).
        /// </summary>
        new PreviousChain PreviousChain { get; set; }

        /// <summary>
        /// A <see cref="ObjectPosition"/> value, which represents
        /// the position of an object in front of the codetor.
        /// </summary>
        new ObjectPosition ObjectPosition { get; set; }
    }
}
