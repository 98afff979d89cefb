using System;
using System.Linq;
using NKH.MindSqualls;

namespace Raise.Hardware.LegoTribot {
  /// <summary>
  /// Defines robot implementation for LEGO TriBot.
  /// </summary>
  [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generation of code decreases need for same code.")]
  internal sealed class LegoTribotSensor : RobotSensor {
    private readonly NxtUltrasonicSensor ultrasonicSensor;
    private readonly Raise.Measures.Distance obstacleDistance;
    private readonly object robotSyncObject;

    /// <summary>
    /// Initializes a new instance of the <see cref="LegoTribotSensor"/> class.
    /// </summary>
    /// <param name="hardwareSyncObject">The hardware sync object.</param>
    /// <param name="robotSyncObject">The robot sync object.</param>
    /// <param name="ultrasonicSensor">A <see cref="NxtUltrasonicSensor" /> object that represents hardware.</param>
    /// <param name="obstacleDistance">Sets the distance from ultrasonic sensor, that represents an obstacle until which ultrasonic sensor could determine it.</param>
    public LegoTribotSensor(object hardwareSyncObject, object robotSyncObject, NxtUltrasonicSensor ultrasonicSensor, Raise.Measures.Distance obstacleDistance)
      : base(hardwareSyncObject) {
      this.ultrasonicSensor = ultrasonicSensor;
      this.obstacleDistance = obstacleDistance;
      this.robotSyncObject = robotSyncObject;
    }

    /// <summary>
    /// Obstacles detecting implementation.
    /// </summary>
    /// <returns>
    /// Returns null, if doesn't detect, otherwise returns detecting obstacle distance.
    /// </returns>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
    protected override Raise.Measures.Distance DetectObstacleHardware() {
      // The poll and the read of DistanceCm are separate steps. Only the poll is locked and
      // wrapped, so any failure to talk to the brick is reported as a communication error.
      try {
        // The same robot lock is shared with the engine, so a sensor poll never interleaves with a
        // motor command or a motor poll on the brick.
        lock (robotSyncObject) {
          ultrasonicSensor.Poll();
        }
      }
      catch (Exception ex) {
        throw new RobotHardwareException(RobotHardwareFailureReason.HardwareCommunicationError, Properties.Resources.Exception_ObstacleDetectionError, ex);
      }
      var distanceCmValue = ultrasonicSensor.DistanceCm;
      // No reading from the sensor means no obstacle can be reported, so Unknown is returned
      // rather than a distance.
      if (!distanceCmValue.HasValue) {
        return Raise.Measures.Distance.Unknown;
      }
      var distance = Raise.Measures.Distance.DefineInCentimetre(distanceCmValue.Value);
      // The negated comparison also yields Unknown whenever the comparison itself is false, not
      // just when the reading is farther. For example, with a 30 cm obstacle distance, a 45 cm
      // reading gives Unknown and 20 cm gives 20 cm.
      if (!(distance <= obstacleDistance)) {
        return Raise.Measures.Distance.Unknown;
      }
      return distance;
    }
  }
}
