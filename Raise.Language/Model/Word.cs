/*
 * Base of the three word kinds. It holds a word type, one required primary glyph and an optional
 * secondary glyph, and each glyph's runtime type must exactly equal the glyph type the word type
 * names. The constructor enforces these rules, the invariant restates them, and the properties
 * read the readonly fields back. GetData flattens a word into a WordData of names and values,
 * while Create picks the concrete subclass from its type argument and casts the word type to
 * match.
 */
namespace Raise.Language.Model
{
	using System;
	using Raise;
	using Raise.Language.Model;
	using Raise.Language.RStates;
	using System.Diagnostics;
	using System.Diagnostics.CodeAnalysis;
	using System.Diagnostics.Contracts;

	/// <summary>
	/// Represents a word.
	/// </summary>
	public abstract class Word
	{
		#region Contracts
		[ContractInvariantMethod]
		protected virtual void __ObjectInvariant()
		{
			Contract.Invariant( this.wordType != null );
			// This compares exact types rather than using IsSubclassOf, so a glyph whose type
			// derives from PrimaryGlyphType fails.
			Contract.Invariant( this.primaryGlyph != null
				&& this.primaryGlyph.GetType() == this.wordType.PrimaryGlyphType );
			// When the word type's SecondaryGlyphType is null, no glyph's GetType() can equal it,
			// so the secondary glyph must also be null.
			Contract.Invariant( this.secondaryGlyph == null
				|| this.secondaryGlyph.GetType() == this.wordType.SecondaryGlyphType );
		}

		[ContractInvariantMethod]
		protected virtual void InvariantMethod()
		{
			__ObjectInvariant();
		}

		/// <summary>
		/// Re-entry guard of the subclasses' invariant methods.
		/// </summary>
		protected bool evaluatingInvariant;
		#endregion // Contracts


		#region Private Fields
		private readonly WordType wordType;
		private readonly Glyph primaryGlyph;
		private readonly Glyph secondaryGlyph;
		#endregion // Private Fields

		#region Constructors
		protected Word( WordType wordType, Glyph primaryGlyph, Glyph secondaryGlyph )
		{
			Contract.Requires<ArgumentNullException>( wordType != null );
			Contract.Requires<ArgumentNullException>( primaryGlyph != null );
			Contract.Requires<ArgumentException>( primaryGlyph.GetType() == wordType.PrimaryGlyphType );
			Contract.Requires<ArgumentException>( secondaryGlyph == null || secondaryGlyph.GetType() == wordType.SecondaryGlyphType );

			this.wordType = wordType;
			this.primaryGlyph = primaryGlyph;
			this.secondaryGlyph = secondaryGlyph;
		}
		#endregion // Constructors

		#region Public Properties

		public WordType WordType
		{
			[DebuggerStepThrough]
			get
			{
				Contract.Ensures( Contract.Result<WordType>() != null );

				var result = this.wordType;
				return result;
			}
		}
		public Glyph PrimaryGlyph
		{
			[DebuggerStepThrough]
			get
			{
				Contract.Ensures( Contract.Result<Glyph>() != null
					&& Contract.Result<Glyph>().GetType() == this.WordType.PrimaryGlyphType );

				var result = this.primaryGlyph;
				return result;
			}
		}
		public Glyph SecondaryGlyph
		{
			[DebuggerStepThrough]
			get
			{
				Contract.Ensures( Contract.Result<Glyph>() == null
					|| Contract.Result<Glyph>().GetType() == this.WordType.SecondaryGlyphType );

				var result = this.secondaryGlyph;
				return result;
			}
		}
		#endregion // Public Properties

		#region Public methods
		public WordData GetData()
		{
			Contract.Ensures( Contract.Result<WordData>() != null );

			// Without a secondary glyph, both the secondary type name and the secondary value
			// passed to WordData are null.
			var result = new WordData( this.WordType.Name,
				this.PrimaryGlyph.TypeName, this.PrimaryGlyph.Value,
				this.SecondaryGlyph != null ? this.SecondaryGlyph.TypeName : null,
				this.SecondaryGlyph != null ? this.SecondaryGlyph.Value : null );

			return result;
		}
		#endregion // Public methods

		#region Public static methods
		[Pure]
		public static bool TypeIsAllowed( Type wordType )
		{
			// Only these three exact types pass. Create's precondition relies on this, so any
			// other Word subclass is refused there.
			return wordType == typeof( IfWord )
				|| wordType == typeof( ThenWord )
				|| wordType == typeof( ChainWord );
		}
		public static T Create<T>( WordType wordType, Glyph primaryGlyph, Glyph secondaryGlyph = null )
			where T : Word
		{
			Contract.Requires( wordType != null );
			Contract.Requires( primaryGlyph != null && primaryGlyph.GetType() == wordType.PrimaryGlyphType );
			Contract.Requires( secondaryGlyph == null || secondaryGlyph.GetType() == wordType.SecondaryGlyphType );
			Contract.Requires( Word.TypeIsAllowed( typeof( T ) ) );

			Word result;
			// Each cast of wordType throws InvalidCastException if the runtime type doesn't match
			// T, as with an IfWordType given for T = ThenWord. The ChainWord branch drops
			// secondaryGlyph, but a ChainWordType has a null secondary glyph type, so the
			// precondition already forces that glyph to be null.
			if ( typeof( T ) == typeof( IfWord ) ) { result = new IfWord( (IfWordType)wordType, primaryGlyph, secondaryGlyph ); }
			else if ( typeof( T ) == typeof( ThenWord ) ) { result = new ThenWord( (ThenWordType)wordType, primaryGlyph, secondaryGlyph ); }
			else if ( typeof( T ) == typeof( ChainWord ) ) { result = new ChainWord( (ChainWordType)wordType, primaryGlyph ); }
			else { throw new InvalidOperationException( string.Format( "Unknown Word type found: {0}.", typeof( T ).FullName ) ); }
			// This cast succeeds because each branch builds exactly typeof(T).
			return (T)result;
		}
		#endregion // Public static methods
	}
}
