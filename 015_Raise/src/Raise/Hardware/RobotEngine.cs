/*
 * Base class for engines: the public Rotate, Move and Stop methods stand beside the protected
 * abstract RotateHardware, MoveHardware and StopHardware, which subclasses implement. Each engine
 * holds its own sync object and one passed to its constructor, and the invariant states that both
 * are non-null.
 */
namespace Raise.Hardware
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Diagnostics.Contracts;
    using Raise.Measures;

    [ContractClass(typeof(RobotEngineContract))]
    public abstract class RobotEngine : IRobotEngine
    {
        /// <summary>
        /// Created once per engine, unlike hardwareSyncObject, which is supplied through the
        /// constructor.
        /// </summary>
        private readonly Object engineSyncObject = new Object();

        private readonly Object hardwareSyncObject;

        protected RobotEngine(Object hardwareSyncObject)
        {
            // The generic form names ArgumentNullException as the exception for a null argument.
            // This assembly's Contract.Requires<TException> has an empty body, so nothing is
            // thrown here.
            Contract.Requires<ArgumentNullException>(hardwareSyncObject != null, null, "hardwareSyncObject != null");
        }

        [ContractInvariantMethod]
        [SuppressMessage(
            "Microsoft.Performance",
            "CA1822:MarkMembersAsStatic",
            Justification = "Required for code contracts.")]
        private void ObjectInvariant()
        {
            Contract.Invariant(this.hardwareSyncObject != null, null, "this.hardwareSyncObject != null");
            Contract.Invariant(this.engineSyncObject != null, null, "this.engineSyncObject != null");
        }

        /// <summary>
        /// Takes an action and a failure message, and states both as non-null preconditions.
        /// </summary>
        private void actionWithEngine(Action action, String failureMessage)
        {
            Contract.Requires(action != null, null, "action != null");
            Contract.Requires(failureMessage != null, null, "failureMessage != null");
        }

        protected abstract void RotateHardware(Angle rotationAngle, RotationDirection rotationDirection);

        public void Rotate(Angle rotationAngle, RotationDirection rotationDirection)
        {
        }

        protected abstract void MoveHardware(Distance movementDistance, MovementDirection movementDirection);

        public void Move(Distance movementDistance, MovementDirection movementDirection)
        {
        }

        protected abstract void StopHardware();

        public void Stop()
        {
        }
    }
}
