/*
 * Checks the command view models: a CommandViewModel passes Execute's parameter on to its
 * DelegateCommand's action, and a DialogViewModel's OK command is enabled only while its predicate
 * holds, then commits, sets DialogResult and raises RequestClose.
 */
using System;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Raise.Presentation.ViewModel;

namespace Raise.Presentation.Tests
{
    [TestClass]
    public class CommandTest
    {
        [TestMethod]
        public void CommandViewModelExecutesItsDelegateCommand()
        {
            object received = null;
            var viewModel = new CommandViewModel("Connect", new DelegateCommand(param => received = param));

            // A DelegateCommand built without a predicate can always execute.
            Assert.IsTrue(viewModel.Command.CanExecute(null));
            viewModel.Command.Execute(42);

            Assert.AreEqual(42, received);
        }

        [TestMethod]
        public void DialogOkCommandFollowsItsPredicate()
        {
            bool allowed = false, committed = false, closed = false;
            var dialog = new DialogViewModel(new CommandViewModel("Content", new DelegateCommand(param => { })),
                okExecute: d => committed = true, okCanExecute: d => allowed);
            dialog.RequestClose += (s, e) => closed = true;

            // okCanExecute is evaluated on each CanExecute call, so flipping the captured flag
            // changes the answer without rebuilding the dialog.
            Assert.IsFalse(dialog.OkCommand.CanExecute(null));
            allowed = true;
            Assert.IsTrue(dialog.OkCommand.CanExecute(null));
            dialog.OkCommand.Execute(null);

            Assert.IsTrue(committed);
            Assert.IsTrue(dialog.DialogResult);
            Assert.IsTrue(closed);
        }
    }
}
