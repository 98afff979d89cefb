/*
 * Pairs a display name with a required command so a view can show and invoke it; the command never
 * changes after construction.
 */
using System;
using System.Windows.Input;

namespace Raise.Presentation.ViewModel
{
	public class CommandViewModel
		: ViewModelBase
	{
		private readonly ICommand command;

		public CommandViewModel(string displayName, ICommand command)
		{
			#region Contracts

			if (command == null)
				throw new ArgumentNullException("command");

			#endregion

			this.DisplayName = displayName;
			this.command = command;
		}

		public ICommand Command
		{
			get
			{
				return this.command;
			}
		}
	}
}
