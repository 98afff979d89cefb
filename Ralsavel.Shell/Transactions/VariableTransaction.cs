using System;
using Ralsavel.Shell.Console;

namespace Ralsavel.Shell.Transactions
{
	/// <summary>
	/// Транзакция присваивания значения переменной.
	/// </summary>
	public class VariableTransaction : VariableTransactionBase
	{
		public VariableValue PreviousValue { get; private set; }

		public VariableValue NewValue { get; private set; }

		public ConsoleOptions Options { get; private set; }

		public VariableTransaction(TransactionStack linkedTransactionStack, Variable variable, VariableValue newValue, ConsoleOptions options)
			: base(linkedTransactionStack, variable)
		{
			if (ReferenceEquals(newValue, null))
				throw new ArgumentNullException("newValue");
			if (ReferenceEquals(options, null))
				throw new ArgumentNullException("options");

			// The previous value is copied before the variable changes, so the transaction must be
			// created before the assignment.
			PreviousValue = variable.Value.Clone();
			NewValue = new VariableValue(newValue, variable);
			Options = options;
		}

		protected override string getMessage()
		{
			return String.Format("Значение переменной \"{0}\" изменено с \"{1}\" на \"{2}\".", Variable.Name,
				Options.GetValueString(PreviousValue), Options.GetValueString(NewValue));
		}

		protected override void rollback()
		{
			// The saved value is put back as it was, without the set mode of the variable.
			Variable.SetExactly(PreviousValue);
		}
	}
}
