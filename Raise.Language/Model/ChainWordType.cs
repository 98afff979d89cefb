/*
 * Defines the type of chain words. Its context is always WordContext.Chain. It passes null to the
 * base for both the secondary glyph type and the alterable state types, so chain words take no
 * secondary glyph and alter no states.
 */
namespace Raise.Language.Model
{
	using System;
	using System.Diagnostics;
	using System.Diagnostics.Contracts;
	using Raise;
	using Raise.Language.RStates;
	using Raise.Language;
	using Raise.Language.Model;
	using Raise.Language.RStates;

	/// <summary>
	/// Represents the type of a <see cref="ChainWord"/>.
	/// </summary>
	/// <seealso cref="Word"/>
	/// <seealso cref="RuleSet.WordTypes"/>
	/// <seealso cref="RuleSet.WordTypeAlteringRules"/>
	public sealed class ChainWordType
		: WordType
	{
		public ChainWordType( string name, Type primaryGlyphType )
			: base( name, primaryGlyphType, null, null )
		{
		}

		#region Contracts
		[ContractInvariantMethod]
		protected override void __ObjectInvariant()
		{
		}
		#endregion // Contracts

		#region Overridden base members
		protected override WordContext context
		{
			[DebuggerStepThrough]
			get
			{
				Contract.Ensures( Enum.IsDefined( typeof( WordContext ), Contract.Result<WordContext>() ) );

				// Each WordType subclass fixes its context here, and WordType.Context returns this
				// value, so every ChainWordType reports Chain.
				const WordContext result = WordContext.Chain;
				return result;
			}
		}
		#endregion // Overridden base members
	}
}
