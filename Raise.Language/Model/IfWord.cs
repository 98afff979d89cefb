/*
 * A requirement word whose type must be an IfWordType. It adds no state of its own and only
 * narrows WordType, so callers reach If-specific members such as Priority without casting.
 */
namespace Raise.Language.Model
{
	using Raise;
	using Raise.Language.Model;
	using Raise.Language.RStates;
	using System.Diagnostics;
	using System.Diagnostics.CodeAnalysis;
	using System.Diagnostics.Contracts;

	/// <summary>
	/// Represents a requirement word.
	/// </summary>
	public sealed class IfWord
		: Word
	{
		internal IfWord( IfWordType wordType, Glyph primaryGlyph, Glyph secondaryGlyph )
			: base( wordType, primaryGlyph, secondaryGlyph )
		{
		}

		#region Contracts
		[ContractInvariantMethod]
		protected override void __ObjectInvariant()
		{
		}
		#endregion // Contracts

		#region Public Properties
		/// <summary>
		/// Gets the word type of this <see cref="IfWord"/>.
		/// </summary>
		public new IfWordType WordType
		{
			[DebuggerStepThrough]
			get
			{
				Contract.Ensures( Contract.Result<IfWordType>() != null );

				// The cast cannot fail because the only constructor accepts an IfWordType and the
				// base stores it unchanged in a readonly field.
				IfWordType result = (IfWordType)base.WordType;
				return result;
			}
		}
		#endregion // Public Properties
	}
}
