using Ralsavel.ObjectModel;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Raise.Hardware;
using Raise.Hardware.Emulation;

namespace Raise.Tests
{
   
   
   /// <summary>
   ///This is a test class for EmulationHardwareTest and is intended
   ///to contain all EmulationHardwareTest Unit Tests
   ///</summary>
   [TestClass()]
   public class EmulationHardwareTest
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
         RegistryKey key = "Emulation";
         // RegisterType returns the key it registered under, which must equal the literal
         // "Emulation".
         RegistryKey target = EmulationHardware.RegisterType();
         Assert.AreEqual(key,target);
         Assert.IsTrue( RaiseRegistry.Hardware.ContainsKey(key) );
         RobotHardwareRegistryItem registryItem = RaiseRegistry.Hardware[key];
         Assert.IsNotNull(registryItem);
         Assert.AreEqual( key, registryItem.Key );
         // The registry item builds new instances itself, so the hardware type needs a constructor
         // that CreateInstance can use.
         IRobotHardware hardware = registryItem.CreateInstance<IRobotHardware>();
         Assert.IsNotNull(hardware);
         Assert.IsInstanceOfType( hardware , typeof(EmulationHardware) );
         //
         // Test for idempotency
         //
         int previousCount = RaiseRegistry.Hardware.ItemsCount;
         target = EmulationHardware.RegisterType();
         Assert.AreEqual( key , target );
         // Registering again returns the same key and leaves the item count unchanged.
         Assert.AreEqual( previousCount , RaiseRegistry.Hardware.ItemsCount );
      }
   }
}
