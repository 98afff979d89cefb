/*
 * Answers whether metadata may be read or written in the shell's current execution mode. The
 * abstract base exposes IsReadPossible and IsWritePossible, which forward to protected abstract
 * hooks. The environment variant blocks access when the environment's execution mode overlaps a
 * configured set of inhibited modes, applying the block to reads, writes or both according to the
 * access inhibit type. The knowledge variant lifts the block for knowledge whose
 * IsIgnoringKnowledgeExecution is true.
 */
using System;

namespace Ralsavel.Shell.Metadata
{
    public abstract class MetadataInfoProvider
        : IMetadataInfoProvider
    {
        public MetadataInfoProvider()
        {
        }

        #region Property ValuesLimit
        /// <summary>
        /// Starts at zero and only accepts non-negative values; zero itself is allowed.
        /// </summary>
        private int valuesLimit;
        public int ValuesLimit
        {
            get { return valuesLimit; }
            set
            {
                if (value < 0)
                    throw new ArgumentOutOfRangeException("ValuesLimit");
                valuesLimit = value;
            }
        }
        #endregion Property ValuesLimit

        public bool IsReadPossible()
        {
            return isReadPossible();
        }

        protected abstract bool isReadPossible();

        public bool IsWritePossible()
        {
            return isWritePossible();
        }

        protected abstract bool isWritePossible();
    }

    public class EnvironmentMetadataInfoProvider
        : MetadataInfoProvider
    {
        public ShellEnvironment Environment { get; private set; }
        public ShellExecutionMode InhibitedModes { get; private set; }
        public MetadataAccessInhibitType AccessInhibitType { get; private set; }

        public EnvironmentMetadataInfoProvider(ShellEnvironment environment, MetadataAccessInhibitType accessType, ShellExecutionMode inhibitedModes)
        {
            if (ReferenceEquals(environment, null))
                throw new ArgumentNullException("environment");
            if (ReferenceEquals(inhibitedModes, null))
                throw new ArgumentNullException("inhibitedModes");
            this.Environment = environment;
            this.InhibitedModes = inhibitedModes;
            this.AccessInhibitType = accessType;
        }


        /// <summary>
        /// Convenience overload that builds a ShellExecutionMode from mode names and passes it to
        /// the main constructor.
        /// </summary>
        public EnvironmentMetadataInfoProvider(ShellEnvironment environment, MetadataAccessInhibitType accessType, params string[] inhibitedModes)
            : this(environment, accessType, new ShellExecutionMode(inhibitedModes))
        {
        }

        private bool isAccessPossible()
        {
            // Access is refused when InhibitedModes.ContainsAny reports a match with the
            // environment's ExecutionMode. The mode is read on every call, so the answer follows
            // mode changes.
            return InhibitedModes.ContainsAny(Environment.ExecutionMode) == false;
        }

        /// <summary>
        /// Virtual point where subclasses can widen access. The private isAccessPossible keeps the
        /// base rule callable through base.IsAccessPossible.
        /// </summary>
        protected virtual bool IsAccessPossible()
        {
            return isAccessPossible();
        }

        protected override bool isReadPossible()
        {
            // ReadOnly and ReadAndWrite make reads depend on the mode. Any other type, including
            // WriteOnly, leaves reads always possible. Example: with WriteOnly in an inhibited
            // mode, reads return true and writes return false.
            switch (AccessInhibitType)
            {
                case MetadataAccessInhibitType.ReadOnly:
                case MetadataAccessInhibitType.ReadAndWrite:
                    return IsAccessPossible();
                default:
                    return true;
            }
        }

        protected override bool isWritePossible()
        {
            // Mirrors the read check: only WriteOnly and ReadAndWrite make writes depend on the
            // mode.
            switch (AccessInhibitType)
            {
                case MetadataAccessInhibitType.WriteOnly:
                case MetadataAccessInhibitType.ReadAndWrite:
                    return IsAccessPossible();
                default:
                    return true;
            }
        }
    }

    public sealed class KnowledgeMetadataInfoProvider
        : EnvironmentMetadataInfoProvider
    {
        public Knowledge Knowledge { get; private set; }

        /// <summary>
        /// Shared by both constructors and runs after the base constructor, so a null knowledge is
        /// rejected only after the environment checks have passed.
        /// </summary>
        private void construct(Knowledge knowledge)
        {
            if (ReferenceEquals(knowledge, null))
                throw new ArgumentNullException("knowledge");
            this.Knowledge = knowledge;
        }

        public KnowledgeMetadataInfoProvider(ShellEnvironment environment, Knowledge knowledge, MetadataAccessInhibitType accessType, ShellExecutionMode inhibitedModes)
            : base(environment, accessType, inhibitedModes)
        {
            construct(knowledge);
        }

        public KnowledgeMetadataInfoProvider(ShellEnvironment environment, Knowledge knowledge, MetadataAccessInhibitType accessType, params string[] inhibitedModes)
            : base(environment, accessType, inhibitedModes)
        {
            construct(knowledge);
        }

        protected sealed override bool IsAccessPossible()
        {
            // The || short-circuits, so when the knowledge ignores knowledge execution the mode
            // check is not evaluated at all.
            return Knowledge.IsIgnoringKnowledgeExecution || base.IsAccessPossible();
        }
    }
}
