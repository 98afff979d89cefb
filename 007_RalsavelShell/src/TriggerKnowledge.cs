/*
 * Knowledge element that evaluates a boolean statement. ResponseStatement sets a transactions
 * point, then runs responseStatement in an environment mode that allows knowledge execution,
 * global setup and execution-state changes. Afterwards it checks transactions under the name
 * Response.
 */
using System;
using System.Diagnostics.Contracts;
using Ralsavel.ObjectModel;

namespace Ralsavel.Shell {
	/// <summary>
	/// Определяет структуру элемента знания, представляющего логическое значение.
	/// </summary>
	public abstract class TriggerKnowledge : Knowledge {
		// ReSharper disable NotAccessedField.Local
		readonly object methodCheckingObject = null;
		// ReSharper restore NotAccessedField.Local
		void provideMethodAccess() {}

		#region TriggerKnowledge members

		/// <summary>
		/// By default the response is taken from the object returned by clone(), not from this
		/// instance.
		/// </summary>
		protected virtual bool responseStatement() {
			return clone().Response(Environment);
		}
		[KnowledgeExecutionProhibited]
		public bool ResponseStatement() {
			var result = default(bool);
			SetTransactionsPoint();
			provideMethodAccess();
			result = Environment.ExecuteInMode<bool>(
				responseStatement,
				"KnowledgeExecution",
				"SetupGlobals",
				"AllowExecutionStateChanging"
			);
			CheckTransactions("Response");
			return result;
		}

		#endregion
	}
}
