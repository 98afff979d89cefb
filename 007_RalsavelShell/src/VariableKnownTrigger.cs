/*
 * Trigger that is true when the environment reports the named variable's value as known. Check
 * throws ArgumentException if the environment has no such variable defined. ToString shows the
 * type name followed by the variable name in parentheses.
 */
using System;
using Ralsavel.ObjectModel;
using System.Diagnostics.Contracts;

namespace Ralsavel.Shell {
	/// <summary>
	/// Представляет предикат, который проверяет, известно ли значение переменной.
	/// </summary>
	public sealed class VariableKnownTrigger : NamedTrigger {

		#region VariableKnownTrigger members

		protected override bool getResult(ShellEnvironment environment) {
			return environment.ResolveKnownVariable(Name);
		}
		protected override void validate(ShellEnvironment environment) {
			if (!environment.IsVariableDefined(Name))
				throw new ArgumentException(Resources.VariableNotDefined(Name));
		}

		#endregion

		#region VariableKnownTrigger overrides

		public override string ToString() {
			return String.Format(
				"{0} ( {1} )",
				base.ToString(),
				Name
			);
		}

		#endregion
	}
}
