using Microsoft.VisualStudio.TestTools.UnitTesting;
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
