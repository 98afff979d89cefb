using Microsoft.VisualStudio.TestTools.UnitTesting;
using Raise.Hardware;

namespace Raise.Tests
{
   [TestClass()]
   public class RobotHardwareOptionsTest
   {
      private TestContext testContextInstance;

      /// <summary>
      /// Gets or sets the test context which provides
      /// information about and functionality for the current test run.
      ///</summary>
      public TestContext TestContext
      {
         get
         {
            return testContextInstance;
         }
         set
         {
            testContextInstance = value;
         }
      }

      [TestMethod()]
      public void RobotHardwareOptionsSerializationTest()
      {
         // Cover serialization aspects for the robot hardware option type
         //
         IRobotHardwareOptions expected = RobotHardwareOptions.Default;
         // Copying through the constructor keeps the Default instance itself out of the
         // serializers, which take it by ref.
         var rhoIn = new RobotHardwareOptions(expected);
         RobotHardwareOptions rhoOut = rhoIn;
         // The helper replaces rhoOut with the deserialized copy, so the assert compares a new
         // instance by value equality.
         SerializationHelper.Test(ref rhoOut);
         Assert.AreEqual( expected , rhoOut );
         // A fresh copy is made so the XML round trip does not start from the binary round trip's
         // output.
         rhoOut = new RobotHardwareOptions(expected);
         SerializationHelper.TestXml(ref rhoOut);
         Assert.AreEqual( expected, rhoOut );
      }
   }
}
