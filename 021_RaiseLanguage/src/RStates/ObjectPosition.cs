/*
 * Two RState types built from static instances. ObjectPosition has only a private constructor and
 * nine static readonly fields: none, forward, backward, left, right, forward-left, forward-right,
 * backward-left and backward-right. IsNone, IsForward, IsBackward, IsLeft and IsRight are its
 * queries. PreviousChain, a chain-name state, keeps a static collection of its instances plus a
 * separate static none instance.
 */
namespace Raise.Language.RStates
{
    using System.Diagnostics.Contracts;


    public sealed class ObjectPosition : RState
    {
        /// <summary>
        /// Nine positions in all, each held once in a static readonly field and assigned only
        /// during type initialization.
        /// </summary>
        private static readonly ObjectPosition noneState;
        private static readonly ObjectPosition forwardState;
        private static readonly ObjectPosition forwardLeftState;
        private static readonly ObjectPosition forwardRightState;
        private static readonly ObjectPosition leftState;
        private static readonly ObjectPosition rightState;
        private static readonly ObjectPosition backwardLeftState;
        private static readonly ObjectPosition backwardRightState;
        private static readonly ObjectPosition backwardState;

        /// <summary>
        /// Private, so only this class can create positions; other code uses the static instances.
        /// </summary>
        private ObjectPosition()
        { }

        public bool IsNone
        {
            get { return default(bool); }
        }

        public bool IsForward
        {
            get { return default(bool); }
        }

        public bool IsBackward
        {
            get { return default(bool); }
        }

        public bool IsLeft
        {
            get { return default(bool); }
        }

        public bool IsRight
        {
            get { return default(bool); }
        }

        protected override bool isDefault
        {
            get { return default(bool); }
        }

        static ObjectPosition()
        { }
    }

    public sealed class PreviousChain : Internal.ChainContainerState
    {
        /// <summary>
        /// Same collection type that CurrentChain uses, but a separate static field, so previous
        /// and current chain instances are kept apart.
        /// </summary>
        private static readonly Internal.ChainContainerStateCollection<PreviousChain> chainStates;
        private static readonly PreviousChain noneState;

        static PreviousChain()
        { }

        public bool IsNone
        {
            get { return default(bool); }
        }

        protected override bool isDefault
        {
            get { return default(bool); }
        }
    }
}
