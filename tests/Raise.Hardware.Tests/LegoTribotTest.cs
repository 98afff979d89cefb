using System.Reflection;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using NKH.MindSqualls.MotorControl;
using Raise.Hardware.LegoTribot;
using Raise.Measures;

namespace Raise.Hardware.Tests
{
    [TestClass]
    public class LegoTribotTest
    {
        [TestMethod]
        public void TribotConnectsMovesRotatesAndSenses()
        {
            // Runs on the MindSqualls stand-in (stubs/MindSqualls): no brick is attached.
            IRobotHardware hardware = new LegoTribotUSBHardware();
            hardware.Initialize(RobotHardwareOptions.Default);
            hardware.Connect();

            hardware.Engine.Move(Distance.DefineInCentimetre(20), MovementDirection.Forward);
            hardware.Engine.Rotate(Angle.DefineInDegree(90), RotationDirection.Left);

            // Nothing stands within the obstacle distance (25 cm).
            Assert.IsTrue(hardware.Sensor.DetectObstacle().IsUnknown);
            hardware.Disconnect();
        }

        [TestMethod]
        public void RightTurnDrivesLeftWheelForward()
        {
            var hardware = new LegoTribotUSBHardware();
            hardware.Initialize(RobotHardwareOptions.Default);
            hardware.Connect();
            var brick = (McNxtBrick)typeof(LegoTribotHardwareBase)
                .GetField("brick", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(hardware);

            hardware.Engine.Rotate(Angle.DefineInDegree(90), RotationDirection.Right);

            // Left wheel on port B, right wheel on port C.
            brick.MotorB.Poll();
            brick.MotorC.Poll();
            Assert.IsTrue(brick.MotorB.TachoCount > 0 && brick.MotorC.TachoCount < 0);
        }

        [TestMethod]
        public void WheelsPowerFollowsBalance()
        {
            sbyte left, right;

            IRobotHardwareOptionsExtensions.GetWheelsPower(1.1f, 80, out left, out right);
            Assert.AreEqual(80, left);
            Assert.AreEqual(88, right);

            // Past 100 the right wheel is held at 100 and the left one slows down.
            IRobotHardwareOptionsExtensions.GetWheelsPower(1.25f, 100, out left, out right);
            Assert.AreEqual(80, left);
            Assert.AreEqual(100, right);
        }
    }
}
