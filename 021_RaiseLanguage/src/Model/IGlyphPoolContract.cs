/*
 * Contract class for IGlyphPool; its private constructor blocks instantiation and outside
 * subclassing, and its members carry preconditions, e.g. ContainsType requires a type valid under
 * GlyphRules.
 */
using System;
using System.Diagnostics.Contracts;

using Raise.Language.Rules;

namespace Raise.Language.Model
{
	[ContractClassFor(typeof(IGlyphPool))]
	internal abstract class IGlyphPoolContract : IGlyphPool
	{
		public abstract bool ContainsTypeName(string glyphTypeName);

		private IGlyphPoolContract()
		{
		}

		#region IGlyphPool members

		public bool ContainsType(Type glyphType)
		{
			Contract.Requires<ArgumentException>(GlyphRules.TypeIsValid(glyphType));

			return false;
		}
		#endregion
	}
}
