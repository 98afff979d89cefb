using System;

namespace Ralsavel.Core.Models.Code
{
	/// <summary>
	/// Represents a statement that evaluates a condition.
	/// </summary>
	[Serializable]
	[ModelClass(ModelNames.Code, ModelClassNames.ConditionStatement)]
	public sealed class ConditionStatement : Statement
	{
		/// <summary>
		/// The "{0}" slot takes the statement text. After the access check, its value is cast to
		/// VariableValue and returned.
		/// </summary>
		private const string conditionTemplate = "base.CheckMethodAccess();return (global::Ralsavel.Shell.VariableValue)({0});";
	}
}
