/*
 * Base for every glyph: a type name paired with a string value, both of which contracts require to
 * satisfy GlyphRules at construction and keep satisfying as object invariants.
 */
using System;
using System.Diagnostics.Contracts;

using Raise.Language.Rules;

namespace Raise.Language.Model
{
	public abstract class Glyph
	{
		private readonly string typeName;
		private readonly string value;

		protected Glyph(string typeName, string value)
		{
			Contract.Requires<ArgumentException>(GlyphRules.TypeNameIsValid(typeName));
			Contract.Requires<ArgumentException>(GlyphRules.ValueIsValid(value));
		}

		[ContractInvariantMethod]
		private void ObjectInvariant()
		{
			Contract.Invariant(GlyphRules.TypeNameIsValid(this.typeName));
			Contract.Invariant(GlyphRules.ValueIsValid(this.value));
		}
	}
}
