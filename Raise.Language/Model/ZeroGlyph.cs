/*
 * A glyph standing for a counter value of zero. Its type name and its value are both the constant
 * "Zero", so every instance carries identical data.
 */
namespace Raise.Language.Model
{
	using System.Diagnostics.Contracts;
	using Raise;
	using Raise.Language.RStates;
	using System.Diagnostics.CodeAnalysis;
	using System.Diagnostics.Contracts;
	using Raise.Language.Model;
	using Raise.Language;
	using Raise.Language.RStates;

	/// <summary>
	/// Represents a counter value zero.
	/// </summary>
	public sealed class ZeroGlyph
		: Glyph
	{
		//
		// Public Constants
		//

		public const string Name = "Zero";

		/// <summary>
		/// Defined as Name, so the value text and the type name cannot drift apart.
		/// </summary>
		public const string SingletonValue = ZeroGlyph.Name;


		//
		// Constructors
		//

		internal ZeroGlyph()
			: base( ZeroGlyph.Name, ZeroGlyph.SingletonValue )
		{
		}


		#region Contracts
		[ContractInvariantMethod]
		protected override void __ObjectInvariant()
		{
		}
		#endregion // Contracts
	}
}
