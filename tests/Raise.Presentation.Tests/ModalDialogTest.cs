/*
 * Tests the modal dialog that a DefaultWindowViewModel hosts. AskConfirmation shows a two-button
 * dialog: the first command is the default, runs the action and hides the dialog, and the second
 * is the cancel, hiding it without the action. CreateButtons builds one command per name in the
 * order given, each bound to its own callback, and refuses a set of names whose count does not fit
 * the mode.
 */
using System;
using System.Collections.Generic;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Raise.Presentation.ViewModel;
using Raise.Presentation.ViewModel.Extensions;

namespace Raise.Presentation.Tests
{
    [TestClass]
    public class ModalDialogTest
    {
        private static DefaultWindowViewModel createWindow()
        {
            // Any content view model will do; an empty string selector keeps the window minimal.
            return new DefaultWindowViewModel(new ItemSelectorViewModel<string>());
        }

        [TestMethod]
        public void ConfirmationOkRunsTheActionAndHidesTheDialog()
        {
            var window = createWindow();
            bool confirmed = false;
            window.AskConfirmation("Disconnect?", "Robot", () => confirmed = true);

            var dialog = window.ModalDialog;
            Assert.IsTrue(dialog.DialogShown);
            Assert.AreEqual("Robot", dialog.DialogHeader);
            // A confirmation has exactly two commands, OK first and cancel second, which the tests
            // below index by position.
            Assert.AreEqual(2, dialog.Commands.Count);
            Assert.IsTrue(dialog.Commands[0].IsDefault);
            Assert.IsTrue(dialog.Commands[1].IsCancel);

            dialog.Commands[0].Command.Execute(null);

            Assert.IsTrue(confirmed);
            Assert.IsFalse(dialog.DialogShown);
        }

        [TestMethod]
        public void ConfirmationCancelHidesTheDialogWithoutTheAction()
        {
            var window = createWindow();
            bool confirmed = false;
            // The caption is left out here; only the cancel path matters.
            window.AskConfirmation("Disconnect?", okAction: () => confirmed = true);

            window.ModalDialog.Commands[1].Command.Execute(null);

            Assert.IsFalse(confirmed);
            Assert.IsFalse(window.ModalDialog.DialogShown);
        }

        [TestMethod]
        public void CreatedButtonsRunTheirCallbacksInOrder()
        {
            var calls = new List<string>();
            var dialog = new ModalDialogViewModel(string.Empty, "Move", ModalDialogViewModel.CreateButtons(ModalDialogViewModel.DialogMode.ThreeButton,
                new[] { "Forward", "Backward", "Cancel" },
                () => calls.Add("Forward"), () => calls.Add("Backward"), () => calls.Add("Cancel")));

            CollectionAssert.AreEqual(new[] { "Forward", "Backward", "Cancel" }, new[] { dialog.Commands[0].DisplayName, dialog.Commands[1].DisplayName, dialog.Commands[2].DisplayName });
            // Executing only the middle button shows that callbacks are bound by position and that
            // the other buttons' callbacks do not run.
            dialog.Commands[1].Command.Execute(null);

            CollectionAssert.AreEqual(new[] { "Backward" }, calls);
        }

        [TestMethod]
        public void ButtonNamesMustMatchTheMode()
        {
            // Three names for TwoButton mode are refused with ArgumentException, even though three
            // callbacks are supplied.
            Assert.ThrowsException<ArgumentException>(() => ModalDialogViewModel.CreateButtons(ModalDialogViewModel.DialogMode.TwoButton,
                new[] { "Yes", "No", "Cancel" }, () => { }, () => { }, () => { }));
        }
    }
}
