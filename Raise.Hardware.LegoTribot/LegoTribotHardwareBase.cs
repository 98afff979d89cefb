using System;
using System.Linq;
using NKH.MindSqualls;
using NKH.MindSqualls.MotorControl;
using Raise.Hardware.LegoTribot.Properties;

namespace Raise.Hardware.LegoTribot {
  /// <summary>
  /// Provides access to LEGO Tribot hardware.
  /// </summary>
  [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "This is usage of MindSqualls.NET library. Forced by library.")]
  [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly", Justification = "The Dispose logic is not so complex.")]
  public abstract class LegoTribotHardwareBase : RobotHardware {
    private McNxtBrick brick;

    /// <summary>
    /// Creates LEGO brick.
    /// </summary>
    /// <param name="options">The options.</param>
    /// <returns>
    /// A <see cref="McNxtBrick" /> object that represents the brick.
    /// </returns>
    protected abstract McNxtBrick CreateBrick(IRobotHardwareOptions options);

    /// <summary>
    /// This lock serializes all brick traffic between the engine and the sensor. It is separate
    /// from the hardware sync object passed in.
    /// </summary>
    private readonly object robotSyncObject = new object();

    /// <summary>
    /// Initializes a new instance of the <see cref="LegoTribotHardwareBase"/> class.
    /// </summary>
    protected LegoTribotHardwareBase() {
    }

    /// <summary>
    /// Initializes the hardware.
    /// </summary>
    /// <param name="options">The hardware options.</param>
    /// <param name="hardwareSyncObject">The synchronization object.</param>
    /// <param name="engine">[] An IRobotEngine object handles physical engine.</param>
    /// <param name="sensor">[] An IRobotSensor object handles physical sensors.</param>
    protected sealed override void InitializeHardware(IRobotHardwareOptions options, object hardwareSyncObject, out IRobotEngine engine, out IRobotSensor sensor) {
      var motorLeft = new McNxtMotor();
      var motorRight = new McNxtMotor();
      var sensorUltrasonic = new NxtUltrasonicSensor();
      var brick = CreateBrick(options);
      // The left wheel is on port B, the right wheel on port C, and the ultrasonic sensor on port
      // 4. Swapping the ports swaps the turn directions.
      brick.MotorB = motorLeft;
      brick.MotorC = motorRight;
      brick.Sensor4 = sensorUltrasonic;
      var engineOptions = new ReadOnlyRobotEngineOptions(options);
      engine = new LegoTribotEngine(hardwareSyncObject, this.robotSyncObject, motorLeft, motorRight, engineOptions);
      sensor = new LegoTribotSensor(hardwareSyncObject, this.robotSyncObject, sensorUltrasonic, options.ObstacleDistance);
      // Define at the end, because this is not needed anymore and this ensures no further actions need for this sender instead of sensor and engine.
      this.brick = brick;
    }

    /// <summary>
    /// Connects the hardware.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
    protected sealed override void ConnectHardware() {
      if (brick != null) {
        try {
          // Connect is skipped when already connected, so calling this again reuses the existing
          // link.
          if (!brick.IsConnected) {
            brick.Connect();
          }
        }
        catch (Exception ex) {
          throw new RobotHardwareException(RobotHardwareFailureReason.HardwareCommunicationError, Resources.Exception_BrickConnectionFailure, ex);
        }
        // Checked after connecting, because the brick must be reachable to ask whether the motor
        // control program exists. A missing program is not a thrown communication failure, so it
        // gets a separate exception with no inner exception.
        if (!brick.IsMotorControlOnNxt()) {
          throw new RobotHardwareException(RobotHardwareFailureReason.HardwareCommunicationError, Resources.Exception_MotorControlNotFound);
        }
        if (!brick.IsMotorControlRunning()) {
          try {
            brick.StartMotorControl();
            // The pause gives the motor control program time to start before the first motor
            // command arrives.
            System.Threading.Thread.CurrentThread.Join(TimeSpan.FromMilliseconds(500));
          }
          catch (Exception ex) {
            throw new RobotHardwareException(RobotHardwareFailureReason.HardwareCommunicationError, Resources.Exception_MotorControlError, ex);
          }
        }
      }
    }

    /// <summary>
    /// Disconnects the hardware.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
    protected sealed override void DisconnectHardware() {
      // Disconnecting when never initialized or already disconnected does nothing.
      if (brick != null && brick.IsConnected) {
        try {
          brick.Disconnect();
        }
        catch (Exception ex) {
          throw new RobotHardwareException(RobotHardwareFailureReason.HardwareCommunicationError, Resources.Exception_BrickDisconnectionFailure, ex);
        }
      }
    }
  }
}
