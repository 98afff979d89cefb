/*
 * Adds two flags to the command view model, IsDefault and IsCancel. Both are fixed at
 * construction, so a view can bind a button's default and cancel roles without them changing
 * later.
 */
using System;
using System.Windows.Input;

namespace SelreNor.Raise.Presentation.ViewModel
{
	public class ButtonViewModel
		: CommandViewModel
	{
		private readonly bool isDefault;
		private readonly bool isCancel;

		public ButtonViewModel(string displayName, ICommand command, bool isDefault = false, bool isCancel = false)
			: base(displayName, command)
		{
			#region Contracts

			if (command == null)
				throw new ArgumentNullException("command");

			#endregion

			this.isDefault = isDefault;
			this.isCancel = isCancel;
		}

		public bool IsDefault
		{
			get
			{
				return this.isDefault;
			}
		}

		public bool IsCancel
		{
			get
			{
				return this.isCancel;
			}
		}
	}
}
