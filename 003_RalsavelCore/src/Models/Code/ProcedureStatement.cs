using System;

namespace Ralsavel.Core.Models.Code
{
	/// <summary>
	/// Represents a statement that executes a procedure.
	/// </summary>
	[Serializable]
	[ModelClass(ModelNames.Code, ModelClassNames.ProcedureStatement)]
	public sealed class ProcedureStatement : Statement
	{
		/// <summary>
		/// Nothing is returned: the text in "{0}" runs after the access check.
		/// </summary>
		private const string procedureTemplate = "base.CheckMethodAccess();{0};";
	}
}
