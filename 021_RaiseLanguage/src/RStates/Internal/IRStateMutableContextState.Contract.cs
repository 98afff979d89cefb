/*
 * A contract class for IRStateMutableContextState. It derives from the read-only state's contract
 * class, so both interfaces are covered. Each redeclared property gets an explicit getter and
 * setter with no conditions, and the setters discard the value passed to them.
 */
#region Using Directives

using System.ComponentModel;
using System.Diagnostics.Contracts;

#endregion

namespace Raise.Language.RStates.Internal
{
    [ContractClassFor(typeof(IRStateMutableContextState))]
    public abstract class IRStateMutableContextStateContract : IRStateContextStateContract, IRStateMutableContextState
    {
        CounterState IRStateMutableContextState.CounterState { get { return default(CounterState); } set { } }

        CounterValue IRStateMutableContextState.CounterValue { get { return default(CounterValue); } set { } }

        CounterInitializedState IRStateMutableContextState.CounterInitializedState { get { return default(CounterInitializedState); } set { } }

        CurrentChain IRStateMutableContextState.CurrentChain { get { return default(CurrentChain); } set { } }

        PreviousChain IRStateMutableContextState.PreviousChain { get { return default(PreviousChain); } set { } }

        ObjectPosition IRStateMutableContextState.ObjectPosition { get { return default(ObjectPosition); } set { } }

        #region INotifyPropertyChanged Members

        /// <summary>
        /// PropertyChanged is the only implicitly implemented member, so it must be public. This
        /// class never raises it.
        /// </summary>
        public virtual event PropertyChangedEventHandler PropertyChanged;

        #endregion
    }
}
