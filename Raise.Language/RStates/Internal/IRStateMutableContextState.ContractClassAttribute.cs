/*
 * Puts matching rules on the mutable context state: each of the six setters refuses null, so no
 * part of the state can be set to a missing value. The getters carry no conditions of their own
 * here. AsReadOnly, Equals and the PropertyChanged event are abstract and add no conditions.
 */
namespace Raise.Language.RStates.Internal
{
    using Raise.Language.Model;
    using System;
    using System.ComponentModel;
    using System.Diagnostics.Contracts;

    [System.Diagnostics.Contracts.ContractClassFor(typeof(IRStateMutableContextState))]
    abstract class IRStateMutableContextStateContract : IRStateMutableContextState
    {
        private IRStateMutableContextStateContract()
            : base()
        {
        }

        #region IRStateMutableContextState Members

        public CounterState CounterState
        {
            get { throw new System.NotSupportedException(); }
            set {
                // Refusing null on set is what lets an implementation keep the non-null promise
                // that the read-only contract makes for the matching getter.
                Contract.Requires(value != null);
                throw new System.NotSupportedException();
            }
        }

        public CounterValue CounterValue
        {
            get { throw new System.NotSupportedException(); }
            set {
                Contract.Requires(value != null);
                throw new System.NotSupportedException();
            }
        }

        public CounterInitializedState CounterInitializedState
        {
            get { throw new System.NotSupportedException(); }
            set {
                Contract.Requires(value != null);
                throw new System.NotSupportedException();
            }
        }

        public CurrentChain CurrentChain
        {
            get { throw new System.NotSupportedException(); }
            set {
                Contract.Requires(value != null);
                throw new System.NotSupportedException();
            }
        }

        public PreviousChain PreviousChain
        {
            get { throw new System.NotSupportedException(); }
            set {
                Contract.Requires(value != null);
                throw new System.NotSupportedException();
            }
        }

        public ObjectPosition ObjectPosition
        {
            get { throw new System.NotSupportedException(); }
            set {
                Contract.Requires(value != null);
                throw new System.NotSupportedException();
            }
        }

        public abstract IRStateContextState AsReadOnly();

        #endregion

        #region IRStateContextState Members

        public abstract bool Equals(IRStateContextState other);

        #endregion

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Declared abstract only to meet INotifyPropertyChanged; the contract puts no condition on
        /// raising or handling it.
        /// </summary>
        public abstract event PropertyChangedEventHandler PropertyChanged;

        #endregion
    }
}
