/*
 * RState is the abstract base of every state value. It implements IEquatable<RState> and pairs a
 * public IsDefault property with a protected abstract isDefault that each subclass must supply.
 * CounterInitializedState and CounterState each have a private constructor and two static readonly
 * instances, so new instances of either can be created only inside its own class.
 */
namespace Raise.Language.RStates
{
    using System;
    using System.Diagnostics.Contracts;

    public abstract class RState : IEquatable<RState>
    {
        protected RState()
        { }

        public bool IsDefault
        {
            get { return default(bool); }
        }

        /// <summary>
        /// Virtual hook that CounterValue and ChainContainerState override with their own
        /// comparisons.
        /// </summary>
        [Pure]
        protected virtual bool equals(RState other)
        {
            return default(bool);
        }

        [Pure]
        public bool Equals(RState other)
        {
            return default(bool);
        }

        /// <summary>
        /// Each subclass decides which of its states counts as the default.
        /// </summary>
        protected abstract bool isDefault { get; }
    }

    public sealed class CounterInitializedState: RState
    {
        /// <summary>
        /// Only these two instances are kept; the private constructor below stops outside code from
        /// adding more.
        /// </summary>
        private static readonly CounterInitializedState trueState, falseState;

        static CounterInitializedState()
        { }

        private CounterInitializedState()
        { }

        public bool IsTrue
        {
            get { return default(bool); }
        }

        protected override bool isDefault
        {
            get { return default(bool); }
        }
    }

    public sealed class CounterState: RState
    {
        /// <summary>
        /// As with CounterInitializedState, two static instances and a private constructor.
        /// </summary>
        private static readonly CounterState initializedState, notInitializedState;

        static CounterState()
        { }

        private CounterState()
        { }

        public bool IsInitialized
        {
            get { return default(bool); }
        }

        protected override bool isDefault
        {
            get { return default(bool); }
        }
    }
}
