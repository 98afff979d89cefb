using System.Reflection;
using Ralsavel.ObjectModel;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Raise.Hardware;
using Raise.Hardware.LegoTribot;

namespace Raise.Tests
{
   /// <summary>
   ///This is a test class for LegoTribotHardwareTest and is intended
   ///to contain all LegoTribotHardwareTest Unit Tests
   ///</summary>
   [TestClass()]
   public class LegoTribotHardwareTest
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

      /// <summary>
      ///A test for RegisterType
      ///</summary>
      [TestMethod()]
      public void RegisterTypeTest()
      {
         // Ensure Lego Tribot type can be registered into the hardware registry
         //
         RegistryKey key = "LegoTribotBluetooth";
         // The registry key differs from the display name checked below ("LEGO TriBot"); both are
         // fixed by this test.
         RegistryKey target = LegoTribotBluetoothHardware.RegisterType();
         Assert.AreEqual(key,target);
         RobotHardwareRegistryItem registryItem = RaiseRegistry.Hardware[target];
         Assert.AreEqual( target, registryItem.Key );
         Assert.AreEqual( "LEGO TriBot" , registryItem.Name );
         IRobotHardware hardware = registryItem.CreateInstance<IRobotHardware>();
         Assert.IsNotNull(hardware);
         // Also test if repeated registration returns the same key
         //
         target = LegoTribotBluetoothHardware.RegisterType();
         Assert.AreEqual(key,target);
      }

      [TestMethod()]
      public void RegisterFromAssemblyTest()
      {
         // Ensure LegoTribot MUST get registered using assembly reflection
         //
         Assembly legoTribotHardwareAssembly = Assembly.GetAssembly(typeof(LegoTribotBluetoothHardware));
         object[] registeredReferences;
         // Scanning the assembly must find exactly two hardware types; adding or removing one
         // breaks these counts.
         RegistryKey[] registeredKeys = RaiseRegistry.Hardware.TryRegisterTypesInAssembly( legoTribotHardwareAssembly , out registeredReferences );
         Assert.AreEqual(2,registeredKeys.Length);
         Assert.AreEqual(2,registeredReferences.Length);
         // Only the first reference is used, for the unregister call below.
         Assert.IsNotNull(registeredReferences[0]);
         // Cleanup
         //
         RegistryKey registryKey = registeredKeys[0];
         Assert.IsTrue( RaiseRegistry.Hardware.ContainsKey(registryKey) );
         // Unregistering needs both the key and the reference returned when it was registered.
         RaiseRegistry.Hardware.UnregisterItem(registryKey,registeredReferences[0]);
         // After this the key is gone, so a test run later in the same process that expects it
         // must register it again.
         Assert.IsFalse( RaiseRegistry.Hardware.ContainsKey(registryKey) );
      }
   }
}
