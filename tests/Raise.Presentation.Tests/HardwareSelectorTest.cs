/*
 * Checks that refreshing the hardware selector's localized names keeps the same selected item and
 * raises no HardwareSelectionChanged. A minimal HardwareSettingViewModelBase subclass supplies the
 * items: both of its name delegates return the given name, and setting it as default does nothing.
 */
using System;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Raise.Hardware;
using Raise.Presentation.ViewModel.Specialized;

namespace Raise.Presentation.Tests
{
    [TestClass]
    public class HardwareSelectorTest
    {
        private sealed class NamedHardwareSetting : HardwareSettingViewModelBase
        {
            public NamedHardwareSetting(string name)
                : base(() => name, () => name)
            {
            }

            protected override void SetAsDefaultHardwareImplementation(RobotHardwareRegistryItem registryItem)
            {
            }
        }

        [TestMethod]
        public void LanguageChangeKeepsTheSelectionWithoutASelectionChange()
        {
            var selector = new HardwareSelectorViewModel();
            var emulation = new NamedHardwareSetting("Emulation");
            selector.HardwareItems.Add(new NamedHardwareSetting("USB"));
            selector.HardwareItems.Add(emulation);
            selector.SelectedHardware = emulation;
            int selectionChanges = 0;
            // The handler is attached after the selection is made, so only changes caused by
            // UpdateLocalization are counted.
            selector.HardwareSelectionChanged += (s, e) => selectionChanges++;

            selector.UpdateLocalization();

            Assert.AreSame(emulation, selector.SelectedHardware);
            Assert.AreEqual(0, selectionChanges);
        }
    }
}
