// Stand-in for NKH.MindSqualls, the LEGO Mindstorms NXT brick library the LEGO TriBot driver
// (Raise.Hardware.LegoTribot) uses. The real library talks to a brick over Bluetooth (a serial COM port) or USB; no
// brick is attached here, so this plain stand-in simulates one, with only the members the driver
// calls: the brick connects and reports that its MotorControl program is on board (started on
// request); a motor counts its tacho (wheel degrees) while it runs, at a speed set by its power
// (100 = 1000 degrees per second), and stops at its tacho limit or when braked; the ultrasonic
// sensor has nothing in front of it and reports 255 cm, as the real sensor does with no echo.
namespace NKH.MindSqualls
{
    using System.Diagnostics;

    /// <summary>The link to the brick.</summary>
    public enum NxtCommLinkType
    {
        Bluetooth,
        USB
    }

    /// <summary>A simulated NXT motor: the tacho count follows the time it has run.</summary>
    public class NxtMotor
    {
        /// <summary>Wheel degrees per second at power 100.</summary>
        private const double FullPowerDegreesPerSecond = 1000;

        private readonly Stopwatch runTime = new Stopwatch();
        private readonly object syncObject = new object();
        private int startTacho;
        private int sign;
        private double degreesPerSecond;
        private uint tachoLimit;
        private int? tachoCount;

        public NxtMotor()
        {
        }

        /// <summary>The tacho count read by the last <see cref="Poll"/>; null before it.</summary>
        public int? TachoCount
        {
            get { return tachoCount; }
        }

        /// <summary>Runs the motor at the power (-100..100) for tachoLimit degrees (0: no limit).</summary>
        public void Run(sbyte power, uint tachoLimit)
        {
            lock (syncObject)
            {
                startTacho = currentTacho();
                sign = power < 0 ? -1 : 1;
                degreesPerSecond = System.Math.Abs((int)power) / 100.0 * FullPowerDegreesPerSecond;
                this.tachoLimit = tachoLimit;
                runTime.Restart();
            }
        }

        /// <summary>Stops the motor where it is (used by <see cref="NxtMotorSync.Brake"/>).</summary>
        internal void Brake()
        {
            lock (syncObject)
            {
                startTacho = currentTacho();
                runTime.Reset();
            }
        }

        /// <summary>Reads the tacho count from the motor.</summary>
        public void Poll()
        {
            lock (syncObject)
            {
                tachoCount = currentTacho();
            }
        }

        private int currentTacho()
        {
            double degrees = degreesPerSecond * runTime.Elapsed.TotalSeconds;
            if (tachoLimit > 0 && degrees > tachoLimit)
                degrees = tachoLimit;
            return startTacho + sign * (int)degrees;
        }
    }

    /// <summary>Two motors run together.</summary>
    public class NxtMotorSync
    {
        private readonly NxtMotor motorX;
        private readonly NxtMotor motorY;

        public NxtMotorSync(NxtMotor motorX, NxtMotor motorY)
        {
            this.motorX = motorX;
            this.motorY = motorY;
        }

        /// <summary>
        /// Runs both motors for tachoLimit degrees; turnRatio (-100..100) slows one of them
        /// (0: both alike, 50: one stands still, 100: it runs backwards).
        /// </summary>
        public void Run(sbyte power, ushort tachoLimit, sbyte turnRatio)
        {
            int slowPower = power * (100 - 2 * System.Math.Abs((int)turnRatio)) / 100;
            motorX.Run(turnRatio < 0 ? (sbyte)slowPower : power, tachoLimit);
            motorY.Run(turnRatio > 0 ? (sbyte)slowPower : power, tachoLimit);
        }

        public void Brake()
        {
            motorX.Brake();
            motorY.Brake();
        }
    }

    /// <summary>A simulated ultrasonic sensor with nothing in front of it.</summary>
    public class NxtUltrasonicSensor
    {
        /// <summary>The real sensor reports 255 cm when no echo comes back.</summary>
        private const byte NoEchoCm = 255;

        private byte? distanceCm;

        public NxtUltrasonicSensor()
        {
        }

        /// <summary>The distance read by the last <see cref="Poll"/>; null before it.</summary>
        public byte? DistanceCm
        {
            get { return distanceCm; }
        }

        public void Poll()
        {
            distanceCm = NoEchoCm;
        }
    }
}

namespace NKH.MindSqualls.MotorControl
{
    /// <summary>
    /// A simulated brick that runs the MotorControl program, which the driver needs on the brick.
    /// </summary>
    public class McNxtBrick
    {
        private bool motorControlRunning;

        /// <summary>Bluetooth would go through the serial port "COM{serialPort}"; USB ignores it.</summary>
        public McNxtBrick(NxtCommLinkType commLinkType, byte serialPort)
        {
        }

        public NxtMotor MotorB { get; set; }

        public NxtMotor MotorC { get; set; }

        public NxtUltrasonicSensor Sensor4 { get; set; }

        public bool IsConnected { get; private set; }

        public void Connect()
        {
            IsConnected = true;
        }

        public void Disconnect()
        {
            IsConnected = false;
        }

        /// <summary>The MotorControl program is on the simulated brick.</summary>
        public bool IsMotorControlOnNxt()
        {
            return IsConnected;
        }

        public bool IsMotorControlRunning()
        {
            return IsConnected && motorControlRunning;
        }

        public void StartMotorControl()
        {
            if (!IsConnected)
                throw new System.InvalidOperationException("The brick is not connected.");
            motorControlRunning = true;
        }
    }

    public class McNxtMotor : NxtMotor
    {
        public McNxtMotor()
        {
        }
    }

    public class McNxtMotorSync : NxtMotorSync
    {
        public McNxtMotorSync(NxtMotor motorX, NxtMotor motorY)
            : base(motorX, motorY)
        {
        }
    }
}
