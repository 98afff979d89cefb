namespace Raise.Language.Model
{
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Diagnostics;
	using System.Diagnostics.CodeAnalysis;
	using System.Diagnostics.Contracts;
	using System.Linq;
	using Raise;
	using Raise.Language.RStates;
	using Raise.Language;
	using Raise.Language.Model;
	using Raise.Language.RStates;
	using Raise.Language.Rules;

	/// <summary>
	/// Represents the type of a <see cref="Word"/>.
	/// </summary>
	/// <seealso cref="Word"/>
	/// <seealso cref="RuleSet.WordTypes"/>
	/// <seealso cref="RuleSet.WordTypeAlteringRules"/>
	public abstract class WordType
	{
		//
		// Private fields
		//

		private readonly string name;
		/// <summary>
		/// Must derive from Glyph; words of this type require their primary glyph to have exactly
		/// this runtime type.
		/// </summary>
		private readonly Type primaryGlyphType;
		/// <summary>
		/// Null means words of this type take no secondary glyph.
		/// </summary>
		private readonly Type secondaryGlyphType;
		/// <summary>
		/// Every entry is non-null and derives from RState.
		/// </summary>
		private readonly ReadOnlyCollection<Type> alterableStateTypes;


		//
		// Protected constructors
		//

		protected WordType( string name, Type primaryGlyphType, Type secondaryGlyphType, IEnumerable<Type> alterableStateTypes )
		{
			Contract.Requires<ArgumentException>( WordTypeRules.NameIsValid( name ) );
			Contract.Requires<ArgumentException>( primaryGlyphType != null && primaryGlyphType.IsSubclassOf( typeof( Glyph ) ) );
			Contract.Requires<ArgumentException>( secondaryGlyphType == null || secondaryGlyphType.IsSubclassOf( typeof( Glyph ) ) );

			this.name = name;
			this.primaryGlyphType = primaryGlyphType;
			this.secondaryGlyphType = secondaryGlyphType;
			// No alterable states given means the word alters none.
			this.alterableStateTypes = ( alterableStateTypes ?? new Type[ 0 ] ).ToList().AsReadOnly();
		}

		//
		// Public properties
		//

		/// <summary>
		/// Gets the context of the word type.
		/// </summary>
		public WordContext Context
		{
			[DebuggerStepThrough]
			get
			{
				Contract.Ensures( Enum.IsDefined( typeof( WordContext ), Contract.Result<WordContext>() ) );

				var result = this.context;
				return result;
			}
		}
		/// <summary>
		/// Gets the name of this word type.
		/// </summary>
		public string Name
		{
			[DebuggerStepThrough]
			get
			{
				Contract.Ensures( WordTypeRules.NameIsValid( Contract.Result<string>() ) );

				var result = this.name;
				return result;
			}
		}
		/// <summary>
		/// Gets the type of the glyphs that are valid as primary glyphs
		/// of words of this <see cref="WordType"/>.
		/// </summary>
		public Type PrimaryGlyphType
		{
			[DebuggerStepThrough]
			get
			{
				Contract.Ensures( Contract.Result<Type>() != null );
				Contract.Ensures( Contract.Result<Type>().IsSubclassOf( typeof( Glyph ) ) );

				var result = this.primaryGlyphType;
				return result;
			}
		}
		/// <summary>
		/// Gets the type of the glyphs that are valid as secondary glyphs
		/// of words of this <see cref="WordType"/>.
		/// </summary>
		/// <remarks>
		/// This will be <c>null</c> if there is no second glyph.
		/// </remarks>
		public Type SecondaryGlyphType
		{
			[DebuggerStepThrough]
			get
			{
				Contract.Ensures( Contract.Result<Type>() == null || Contract.Result<Type>().IsSubclassOf( typeof( Glyph ) ) );

				var result = this.secondaryGlyphType;
				return result;
			}
		}

		/// <summary>
		/// The state types that words of this type may alter; the collection is never null.
		/// </summary>
		public ReadOnlyCollection<Type> AlterableStateTypes
		{
			[DebuggerStepThrough]
			get
			{
				Contract.Ensures( Contract.Result<ReadOnlyCollection<Type>>() != null );
				Contract.Ensures( Contract.ForAll( Contract.Result<ReadOnlyCollection<Type>>(), stateType =>
					stateType != null && stateType.IsSubclassOf( typeof( RState ) ) ) );

				var result = this.alterableStateTypes;
				return result;
			}
		}


		//
		// Protected abstract properties
		//

		/// <summary>
		/// Gets the context.
		/// </summary>
		protected abstract WordContext context { get; }


		#region Contracts
		/// <summary>
		/// Derived types override this method, so these checks continue to apply to subclasses.
		/// </summary>
		[ContractInvariantMethod]
		protected virtual void __ObjectInvariant()
		{
			Contract.Invariant( WordTypeRules.NameIsValid( this.name ) );

			Contract.Invariant( this.primaryGlyphType != null );
			Contract.Invariant( this.primaryGlyphType.IsSubclassOf( typeof( Glyph ) ) );

			Contract.Invariant( this.secondaryGlyphType == null
				|| this.secondaryGlyphType.IsSubclassOf( typeof( Glyph ) ) );

			Contract.Invariant( this.alterableStateTypes != null );
			Contract.Invariant( Contract.ForAll( this.alterableStateTypes, stateType =>
				stateType != null && stateType.IsSubclassOf( typeof( RState ) ) ) );
		}

		[ContractInvariantMethod]
		protected virtual void objectInvariant()
		{
			__ObjectInvariant();
		}
		#endregion // Contracts
	}
}
