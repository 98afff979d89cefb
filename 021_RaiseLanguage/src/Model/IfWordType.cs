/*
 * Word type with a non-negative priority; name, glyph types and alterable state types go to the
 * WordType base constructor, and everything after the primary glyph type is optional.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;

using Raise.Language.RStates;
using Raise.Language.Rules;

namespace Raise.Language.Model
{
	public sealed class IfWordType : WordType
	{
		private readonly int priority;

		public IfWordType(string name, Type primaryGlyphType, Type secondaryGlyphType = null, IEnumerable<Type> alterableStateTypes = null, int priority = 0)
			: base(name, primaryGlyphType, secondaryGlyphType, alterableStateTypes)
		{
			// A priority of -1 throws ArgumentOutOfRangeException; the default 0 passes.
			Contract.Requires<ArgumentOutOfRangeException>(priority >= 0);
		}

		#region Object Invariant

		[ContractInvariantMethod]
		private void ObjectInvariant()
		{
			Contract.Invariant(this.priority >= 0);
		}
		#endregion

		protected override WordContext context
		{
			get { return default(WordContext); }
		}
	}
}
