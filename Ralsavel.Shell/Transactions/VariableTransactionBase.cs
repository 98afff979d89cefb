/*
 * Holds the variable that derived variable-change transactions act on. The constructor rejects a
 * null variable, so derived getMessage and rollback code can use Variable without checking it.
 */
using System;

namespace Ralsavel.Shell.Transactions
{
	/// <summary>
	/// Базовая транзакция изменения переменной.
	/// </summary>
	public abstract class VariableTransactionBase : Transaction
	{
		public Variable Variable { get; private set; }

		protected VariableTransactionBase(TransactionStack linkedTransactionStack, Variable variable)
			: base(linkedTransactionStack)
		{
			if (ReferenceEquals(variable, null))
				throw new ArgumentNullException("variable");

			Variable = variable;
		}
	}
}
