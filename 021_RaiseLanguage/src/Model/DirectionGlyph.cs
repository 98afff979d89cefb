/*
 * Glyph subtype carrying a direction: the DirectionType value is turned into the glyph's string
 * value, and contracts require it to be a defined member of the enum.
 */
using System;
using System.Diagnostics.Contracts;

using Raise.Language.Rules;

namespace Raise.Language.Model
{
	public sealed partial class DirectionGlyph : Glyph
	{
		public const string Name = "Direction";

		private readonly DirectionType directionType;

		internal DirectionGlyph(DirectionType directionType)
			: base(Name, getDirectionTypeString(directionType))
		{
			// Enum.IsDefined rejects cast integers outside the declared members, e.g.
			// (DirectionType)999.
			Contract.Requires(Enum.IsDefined(typeof(DirectionType), directionType));
		}

		#region Object Invariant
		[ContractInvariantMethod]
		private void ObjectInvariant()
		{
			Contract.Invariant(Enum.IsDefined(typeof(DirectionType), directionType));
		}
		#endregion
	}
}
