using System.Diagnostics.Contracts;

using Raise;

namespace Raise.Language.Rules
{
	/// <summary>
	/// Represents rules for general knowledge construction members.
	/// </summary>
	public static class KnowledgeRules
	{
		#region Methods

		/// <summary>
		/// Delegates to the shared rule so both libraries accept exactly the same names.
		/// </summary>
		[Pure]
		public static bool NameIsValid(string name)
		{
			return Ralsavel.Shared.Rules.KnowledgeRules.NameIsValid(name);
		}

		#endregion
	}
}
