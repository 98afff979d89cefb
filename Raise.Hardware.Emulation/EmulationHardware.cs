/*
 * Simulates robot hardware by blocking for computed durations instead of driving real devices.
 * InitializeHardware builds an engine and a sensor from the options and gives both the same
 * hardware sync object. The engine turns each rotation or move into a wait scaled from calibrated
 * reference times. StopHardware can end a running wait early by signalling the handle that the
 * wait stored. The sensor only delays and then reports an unknown distance, and connecting and
 * disconnecting do nothing.
 */
using System;
using System.Threading;
using Ralsavel.ObjectModel;
using Raise.Hardware.Emulation.Properties;
using Raise.Measures;

namespace Raise.Hardware.Emulation
{
    [RobotHardware("Emulation", "Emulation",
        Description = "Using computer emulation instead of real robot hardware.")]
    public sealed class EmulationHardware : RobotHardware
    {
        /// <summary>
        /// Static and shared by every instance, so RegisterType can delegate to it without creating
        /// the hardware object.
        /// </summary>
        private static IHardwareBindingHelper _bindingHelper = new HardwareEarlyBindingHelper<EmulationHardware>();

        public EmulationHardware()
        {
        }

        public override String Name
        {
            get { return Resources.Hardware_Name; }
        }

        public override String Description
        {
            get { return Resources.Hardware_Description; }
        }

        protected override void InitializeHardware(IRobotHardwareOptions options, Object hardwareSyncObject,
                                                   out IRobotEngine engine, out IRobotSensor sensor)
        {
            // Engine and sensor receive the same sync object that the caller passed in, and the
            // timing values are copied from the options at this point.
            engine = new EmulationEngine(hardwareSyncObject,
                options.WheelRunDistance, options.WheelRunTime, options.LeftTurnTime, options.RightTurnTime);

            sensor = new EmulationSensor(hardwareSyncObject, options.ObstacleDetectionTime);
        }

        protected override void ConnectHardware()
        {
        }

        protected override void DisconnectHardware()
        {
        }

        public static RegistryKey RegisterType()
        {
            return _bindingHelper.RegisterType();
        }
    }

    internal sealed class EmulationSensor : RobotSensor
    {
        private readonly Time obstacleDetectionTime;

        public EmulationSensor(Object hardwareSyncObject, Time obstacleDetectionTime)
            : base(hardwareSyncObject)
        {
            this.obstacleDetectionTime = obstacleDetectionTime;
        }

        protected override Distance DetectObstacleHardware()
        {
            // we do not know anything about surrounding computer environment
            obstacleDetectionTime.Wait();

            // Returned after the detection delay every time, whatever the environment.
            return Distance.Unknown;
        }
    }

    internal sealed class EmulationEngine : RobotEngine
    {
        private readonly Time leftTurnTime;
        private readonly Distance wheelRunDistance;
        private readonly Time wheelRunTime;
        private readonly Time rightTurnTime;
        private readonly Object waitSyncObject = new Object();
        /// <summary>
        /// Filled in by Time.Wait while a wait runs and read from another thread by stopWaiting, so
        /// disposing it and setting it are both done under waitSyncObject.
        /// </summary>
        private EventWaitHandle waitHandle;

        public EmulationEngine(Object hardwareSyncObject,
            Distance wheelRunDistance, Time wheelRunTime, Time leftTurnTime, Time rightTurnTime)
            : base(hardwareSyncObject)
        {
            this.wheelRunDistance = wheelRunDistance;
            this.wheelRunTime = wheelRunTime;
            this.leftTurnTime = leftTurnTime;
            this.rightTurnTime = rightTurnTime;
        }

        private void waitForTimeout(Time time)
        {
            try
            {
                time.Wait(out waitHandle);
            }
            finally
            {
                // The check is repeated under the lock so that stopWaiting never calls Set on a
                // handle that is being disposed. Clearing the field stops a later stop request
                // from touching the disposed handle.
                if (waitHandle != null)
                {
                    lock (waitSyncObject)
                    {
                        if (waitHandle != null)
                        {
                            waitHandle.Dispose();
                            waitHandle = null;
                        }
                    }
                }
            }
        }

        private void stopWaiting()
        {
            // No wait is running when the field is null, so there is nothing to signal. The check
            // is repeated inside the lock because waitForTimeout may dispose the handle and clear
            // the field in between.
            if (waitHandle != null)
            {
                lock (waitSyncObject)
                {
                    if (waitHandle != null)
                        waitHandle.Set();
                }
            }
        }

        protected override void RotateHardware(Angle rotationAngle, RotationDirection rotationDirection)
        {
            // calculate time needed

            Time maxRotationTime;

            switch (rotationDirection)
            {
                // Every direction except Right uses the left-turn time.
                case RotationDirection.Left:
                default:
                    maxRotationTime = leftTurnTime;
                    break;
                case RotationDirection.Right:
                    maxRotationTime = rightTurnTime;
                    break;
            }

            // The time is the share of a full turn: 90 degrees with a 4 s turn time gives a factor
            // of 0.25 and a wait of 1 s.
            Double rotationAngleDegrees = rotationAngle.GetNormalized().Get(AngleMeasures.Degree);
            Double rotationFactor = rotationAngleDegrees/360;
            Time requiredRotationTime = maxRotationTime*rotationFactor;

            waitForTimeout(requiredRotationTime);
        }

        protected override void MoveHardware(Distance movementDistance, MovementDirection movementDirection)
        {
            // calculate time needed

            Double movementFactor = movementDistance.Get(DistanceMeasures.Centimetre)/
                                    wheelRunDistance.Get(DistanceMeasures.Centimetre);

            // The direction is ignored. For example, 50 cm with a reference of 20 cm in 2 s gives
            // a factor of 2.5 and a wait of 5 s.
            Time requiredRunTime = wheelRunTime*movementFactor;

            waitForTimeout(requiredRunTime);
        }

        protected override void StopHardware()
        {
            stopWaiting();
        }
    }
}
