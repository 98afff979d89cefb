/*
 * Describes the type of a requirement word. It hands the name, glyph types and alterable state
 * types to WordType, adds a non-negative priority, and fixes its context to WordContext.If. The
 * optional arguments let callers leave out the secondary glyph type, the alterable states and the
 * priority, which then default to none, none and 0.
 */
namespace Raise.Language.Model
{
	using System;
	using System.Collections.Generic;
	using System.Diagnostics;
	using System.Diagnostics.Contracts;
	using Raise;
	using Raise.Language.RStates;
	using Raise.Language;
	using Raise.Language.Model;
	using Raise.Language.RStates;

	/// <summary>
	/// Represents the type of an <see cref="IfWord"/>.
	/// </summary>
	/// <seealso cref="Word"/>
	/// <seealso cref="RuleSet.WordTypes"/>
	/// <seealso cref="RuleSet.WordTypeAlteringRules"/>
	public sealed class IfWordType
		: WordType
	{
		public IfWordType(
			string name,
			Type primaryGlyphType,
			Type secondaryGlyphType = null,
			IEnumerable<Type> alterableStateTypes = null,
			int priority = 0
		)
			: base( name, primaryGlyphType, secondaryGlyphType, alterableStateTypes )
		{
			// A negative priority is rejected before any field is set. Zero is allowed and is the
			// default, so the invariant priority >= 0 holds from construction on.
			if ( priority < 0 ) { throw new ArgumentOutOfRangeException( "priority" ); }
			Contract.EndContractBlock();

			this.priority = priority;
		}

		#region Contracts
		[ContractInvariantMethod]
		protected override void __ObjectInvariant()
		{
			Contract.Invariant( this.priority >= 0 );
		}
		#endregion // Contracts

		#region Private Fields
		/// <summary>
		/// Readonly, so the priority checked in the constructor cannot change afterwards.
		/// </summary>
		private readonly int priority;
		#endregion // Private Fields

		#region Public Properties
		/// <summary>
		/// Gets the priority.
		/// </summary>
		public int Priority
		{
			[DebuggerStepThrough]
			get
			{
				Contract.Ensures( Contract.Result<int>() >= 0 );

				var result = this.priority;
				return result;
			}
		}
		#endregion // Public Properties

		#region Overridden base members
		protected override WordContext context
		{
			[DebuggerStepThrough]
			get
			{
				Contract.Ensures( Enum.IsDefined( typeof( WordContext ), Contract.Result<WordContext>() ) );

				// Together with ChainWordType's Chain, this is how WordType.Context tells the word
				// kinds apart.
				const WordContext result = WordContext.If;
				return result;
			}
		}
		#endregion // Overridden base members
	}
}
