using System;
using System.Linq;
using System.Threading;
using NKH.MindSqualls;
using NKH.MindSqualls.MotorControl;
using Raise.Measures;

namespace Raise.Hardware.LegoTribot {
  /// <summary>
  /// Defines robot engine for LEGO Tribot.
  /// </summary>
  [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generation of code decreases need for same code.")]
  internal sealed class LegoTribotEngine : RobotEngine {
    /// <summary>
    /// Interval for motors synchronizations.
    /// </summary>
    private const int waitIntervalInMilliseconds = 250;

    private readonly NxtMotor motorLeft;
    private readonly NxtMotor motorRight;
    private readonly NxtMotorSync motorSync;
    private readonly IRobotEngineOptions options;
    private readonly object robotSyncObject;

    /// <summary>
    /// Initializes a new instance of the <see cref="LegoTribotEngine"/> class.
    /// </summary>
    /// <param name="hardwareSyncObject">The hardware sync object.</param>
    /// <param name="robotSyncObject">The robot sync object.</param>
    /// <param name="motorLeft">The left motor.</param>
    /// <param name="motorRight">The right motor.</param>
    /// <param name="options">The options.</param>
    public LegoTribotEngine(object hardwareSyncObject, object robotSyncObject, NxtMotor motorLeft, NxtMotor motorRight, IRobotEngineOptions options)
      : base(hardwareSyncObject) {
      this.robotSyncObject = robotSyncObject;
      this.motorLeft = motorLeft;
      this.motorRight = motorRight;
      // The synchronized pair is used for straight runs with equal power, so both wheels turn
      // together and the robot keeps a straight line.
      this.motorSync = new McNxtMotorSync(motorLeft, motorRight);
      this.options = options;
    }

    /// <summary>
    /// Polls the motor, that is necessery to read actual tacho count.
    /// </summary>
    /// <param name="motor">A <see cref="NxtMotor" /> object that will be polled.</param>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
    private static void pollMotor(NxtMotor motor) {
      try {
        motor.Poll();
      }
      catch (Exception ex) {
        throw new RobotHardwareException(RobotHardwareFailureReason.HardwareCommunicationError, RobotHardwareExceptionMessages.EnginePollError, ex);
      }
    }

    /// <summary>
    /// When movement or rotation will starts, it will wait until actual running ends.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
    private void waitUntilMovementEnds() {
      // The first wait gives the motors time to start, so the loop does not read two equal tacho
      // counts before movement begins and return too early.
      Thread.CurrentThread.Join(waitIntervalInMilliseconds);
      int? previousMotorLeftPosition = null;
      int? previousMotorRightPosition = null;
      bool continueLoop;
      // The loop keeps going only while both tacho counts changed since the last poll. A still
      // left motor ends the wait without polling the right motor at all.
      do {
        // The lock is held per poll, not for the whole wait, so the sensor can still poll between
        // iterations.
        lock (robotSyncObject) {
          continueLoop = false;
          pollMotor(this.motorLeft);
          var motorLeftTachoCount = this.motorLeft.TachoCount;
          if (motorLeftTachoCount != previousMotorLeftPosition) {
            previousMotorLeftPosition = motorLeftTachoCount;
            pollMotor(this.motorRight);
            var motorRightTachoCount = motorRight.TachoCount;
            if (motorRightTachoCount != previousMotorRightPosition) {
              previousMotorRightPosition = motorRightTachoCount;
              continueLoop = true;
            }
          }
        }
        if (continueLoop) {
          Thread.CurrentThread.Join(waitIntervalInMilliseconds);
        }
      } while (continueLoop);
      // The final wait lets the brick settle before the next command is sent.
      Thread.CurrentThread.Join(waitIntervalInMilliseconds);
    }

    /// <summary>
    /// Implementation for robot rotation.
    /// </summary>
    /// <param name="rotationAngle">The rotation angle.</param>
    /// <param name="rotationDirection">The rotation direction.</param>
    protected override void RotateHardware(Angle rotationAngle, RotationDirection rotationDirection) {
      sbyte leftTurnPower, rightTurnPower;
      options.GetWheelsPower(out leftTurnPower, out rightTurnPower);
      ushort turnTacho;
      switch (rotationDirection) {
        case RotationDirection.Right:
          turnTacho = options.RightTurnTacho;
          // Negating one wheel's power spins the wheels in opposite directions, so the robot turns
          // in place. For a right turn, the right wheel is reversed.
          rightTurnPower *= -1;
          break;
        case RotationDirection.Left:
        // Any unrecognized direction is treated as a left turn.
        default:
          turnTacho = options.LeftTurnTacho;
          leftTurnPower *= -1;
          break;
      }
      var normalizedRotationAngle = rotationAngle.GetNormalized();
      var angleInDegrees = normalizedRotationAngle.Get(AngleMeasures.Degree);
      // Turn tacho is the wheel degrees for a full 360 degree turn, scaled by the angle. For
      // example, 90 degrees with a turn tacho of 800 gives 200. The cast to ushort wraps on
      // overflow.
      var tachoCount = (ushort)Math.Round(angleInDegrees / 360.0 * turnTacho);
      lock (robotSyncObject) {
        motorLeft.Run(leftTurnPower, tachoCount);
        motorRight.Run(rightTurnPower, tachoCount);
      }
      waitUntilMovementEnds();
    }

    /// <summary>
    /// Implementation for robot movement.
    /// </summary>
    /// <param name="movementDistance">The movement distance.</param>
    /// <param name="movementDirection">The movement direction.</param>
    protected override void MoveHardware(Distance movementDistance, MovementDirection movementDirection) {
      sbyte leftPower, rightPower;
      options.GetWheelsPower(out leftPower, out rightPower);
      // Wheel degrees are the distance divided by the distance per wheel revolution, times 360.
      // For example, 50 cm with 17.6 cm per revolution gives 1023.
      ushort tachoCount = (ushort)Math.Round(movementDistance.Get(DistanceMeasures.Centimetre) / options.WheelRunDistance.Get(DistanceMeasures.Centimetre) * 360.0);
      switch (movementDirection) {
        case MovementDirection.Backward:
          leftPower *= -1;
          rightPower *= -1;
          // Backward reuses the forward path with both powers negated.
          goto case MovementDirection.Forward;
        case MovementDirection.Forward:
          lock (robotSyncObject) {
            // Equal powers use the synchronized pair with turn ratio 0. Unequal powers, caused by
            // wheel balance, drive each motor separately.
            if (leftPower == rightPower) {
              this.motorSync.Run(leftPower, tachoCount, 0);
            }
            else {
              this.motorLeft.Run(leftPower, tachoCount);
              this.motorRight.Run(rightPower, tachoCount);
            }
          }
          waitUntilMovementEnds();
          return;
        default:
          throw new NotSupportedException(string.Format("Movement direction not supported: {0}.", movementDirection.ToString()));
      }
    }

    /// <summary>
    /// Implementation for stop robot.
    /// </summary>
    protected override void StopHardware() {
      // The field is copied into a local before the null check.
      var motorSync = this.motorSync;
      if (motorSync != null) {
        lock (robotSyncObject) {
          // Braking through the synchronized pair stops both wheels in the same command.
          motorSync.Brake();
        }
        waitUntilMovementEnds();
      }
    }
  }
}
