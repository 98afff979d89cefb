/*
 * Takes a snapshot of a variable's value versions when it is created and restores that snapshot on
 * rollback, so it must be constructed before the versions change.
 */
using System;
using System.Collections.Generic;

namespace Ralsavel.Shell.Transactions
{
	public sealed class VariableVersionsTransaction : VariableTransactionBase
	{
		public System.Collections.ObjectModel.ReadOnlyCollection<VariableVersion> SavedVersions
		{
			get;
			private set;
		}

		public VariableVersionsTransaction(TransactionStack linkedTransactionStack, Variable variable)
			: base(linkedTransactionStack, variable)
		{
			// A separate list of the version references, so later edits to the live collection
			// leave the snapshot intact.
			SavedVersions = new List<VariableVersion>(variable.Value.Versions).AsReadOnly();
		}

		protected override void rollback()
		{
			VariableVersionCollection versions = Variable.Value.Versions;

			versions.BlockConfidenceFactorCorrectionInternal(delegate()
				{
					// Clearing first drops any versions added after the snapshot; the clear and
					// the re-add both run inside the same delegate.
					versions.Clear();
					versions.AddRange(SavedVersions);
				});
		}

		protected override string getMessage()
		{
			return string.Format("Для переменной \"{0}\" установлены новые версии значения (было сохранено {1} " +
				"значений).", Variable.Name, SavedVersions.Count);
		}
	}
}
