/*
 * Checks that plugin discovery by file mask registers exactly three hardware keys from the
 * matching assemblies, and that the registry then maps a key to its display name.
 */
using System.Linq;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Raise.Hardware.Tests
{
    [TestClass]
    public class PluginTest
    {
        [TestMethod]
        public void RegisterPluginsFindsHardwareBesideRaise()
        {
            // Keys are sorted by their string form so the comparison does not depend on the order
            // in which assemblies are found.
            var keys = HardwarePluginFinder.RegisterPlugins("Raise.Hardware.*.dll")
                .Select(key => key.ToString()).OrderBy(key => key).ToArray();

            CollectionAssert.AreEqual(new[] { "Emulation", "LegoTribotBluetooth", "LegoTribotUSB" }, keys);
            Assert.AreEqual("LEGO TriBot", RaiseRegistry.Hardware["LegoTribotBluetooth"].Name);
        }
    }
}
