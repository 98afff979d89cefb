using System;

namespace Ralsavel.Core.Models.Code
{
	/// <summary>
	/// Represents a statement that evaluates a predicate.
	/// </summary>
	[Serializable]
	[ModelClass(ModelNames.Code, ModelClassNames.PredicateStatement)]
	public sealed class PredicateStatement : Statement
	{
		/// <summary>
		/// The value is cast to VariableValue first and then to Boolean, so the predicate goes
		/// through VariableValue's conversion.
		/// </summary>
		private const string predicateTemplate = "base.CheckMethodAccess();return (global::System.Boolean)((global::Ralsavel.Shell.VariableValue)({0}));";
	}
}
