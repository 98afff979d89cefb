/*
 * Statement built on a template that calls CheckMethodAccess and returns the {0} expression cast
 * through VariableValue to Boolean; the text constructor also sets Text.
 */
using Ralsavel.Core.Models.Definitions;
using Ralsavel.Core.Models.Registry;
using Ralsavel.Core.Models.Verification;
using Ralsavel.ObjectModel;
using System;

namespace Ralsavel.Core.Models.Code
{
	[Serializable]
	[ModelClass("Code", "PredicateStatement")]
	public sealed class PredicateStatement : Statement
	{
		private const string predicateTemplate = "base.CheckMethodAccess();return (global::System.Boolean)((global::Ralsavel.Shell.VariableValue)({0}));";

		public PredicateStatement() : base(predicateTemplate) { }

		public PredicateStatement(string text) : this() { Text = text; }
	}
}
