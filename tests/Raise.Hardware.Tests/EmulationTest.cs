/*
 * Exercises the emulated robot through the IRobotHardware interface: how long moves and rotations
 * block, stopping a running move from another thread, and refusing calls made out of order. Each
 * test builds its own EmulationHardware, and Initialize must come before Connect or any engine
 * call, while a second Initialize is refused.
 */
using System;
using System.Diagnostics;
using System.Threading;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Raise.Hardware.Emulation;
using Raise.Measures;

namespace Raise.Hardware.Tests
{
    [TestClass]
    public class EmulationTest
    {
        [TestMethod]
        public void EmulatorMovesRotatesAndSenses()
        {
            IRobotHardware hardware = new EmulationHardware();
            hardware.Initialize(RobotHardwareOptions.Default);
            hardware.Connect();

            // Default: 10.5 cm per 500 ms, so 21 cm takes 1 s; a full left turn 1 s, so 90 degrees 250 ms.
            var watch = Stopwatch.StartNew();
            hardware.Engine.Move(Distance.DefineInCentimetre(21), MovementDirection.Forward);
            // Only a lower bound is checked: at 10.5 cm per 500 ms, 21 cm gives 1000 ms, and the
            // 50 ms below that is slack for the clock.
            Assert.IsTrue(watch.ElapsedMilliseconds >= 950, "Move took {0} ms", watch.ElapsedMilliseconds);

            watch.Restart();
            hardware.Engine.Rotate(Angle.DefineInDegree(90), RotationDirection.Left);
            // 90 degrees is a quarter of the 1000 ms full turn, so 250 ms; the 200 to 900 ms
            // window allows slack but rejects a rotation timed as a full turn or longer.
            Assert.IsTrue(watch.ElapsedMilliseconds >= 200 && watch.ElapsedMilliseconds < 900,
                "Rotate took {0} ms", watch.ElapsedMilliseconds);

            // The emulator's sensor answers with an unknown result rather than reporting an
            // obstacle or a clear path.
            Assert.IsTrue(hardware.Sensor.DetectObstacle().IsUnknown);
            hardware.Disconnect();
        }

        [TestMethod]
        public void StopEndsRunningMove()
        {
            IRobotHardware hardware = new EmulationHardware();
            hardware.Initialize(RobotHardwareOptions.Default);
            Exception error = null;
            // 10 m take 47 s unless stopped.
            var move = new Thread(() =>
            {
                // Move blocks its thread, so it runs on a background thread that cannot keep the
                // process alive; any exception is kept for the assertion below.
                try { hardware.Engine.Move(Distance.DefineInMetre(10), MovementDirection.Forward); }
                catch (Exception e) { error = e; }
            }) { IsBackground = true };
            move.Start();

            // Stop is repeated until the move has begun to wait and ends.
            for (int i = 0; i < 50 && !move.Join(100); i++)
                hardware.Engine.Stop();

            // The loop allows at most 50 joins of 100 ms, about 5 s against the 47 s of the full
            // move, so a live thread here means Stop had no effect.
            Assert.IsFalse(move.IsAlive, "Stop did not end the move");
            // A stopped move must end normally, not with an exception on the moving thread.
            Assert.IsNull(error);
        }

        [TestMethod]
        public void UseBeforeOrAfterInitializeIsRefused()
        {
            IRobotHardware hardware = new EmulationHardware();

            // Before Initialize, engine calls are refused with InvalidOperation, and so is
            // Connect.
            var e = Assert.ThrowsException<RobotHardwareException>(
                () => hardware.Engine.Move(Distance.DefineInCentimetre(20), MovementDirection.Forward));
            Assert.AreEqual(RobotHardwareFailureReason.InvalidOperation, e.FailureReason);
            Assert.ThrowsException<RobotHardwareException>(() => hardware.Connect());

            hardware.Initialize(RobotHardwareOptions.Default);
            // Initialize is accepted only once per instance.
            Assert.ThrowsException<RobotHardwareException>(() => hardware.Initialize(RobotHardwareOptions.Default));
        }
    }
}
