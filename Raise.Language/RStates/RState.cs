/*
 * Abstract base for states passed between glyph implicits: subclasses report through isDefault
 * whether they hold the default, and IEquatable equality falls back to reference identity unless a
 * subclass overrides equals.
 */
using System;
using System.Diagnostics.Contracts;
using System.Xml.Serialization;

using Raise.Language.Rules;

namespace Raise.Language.RStates
{
	/// <summary>
	/// Represents a state to be passed between glyph implicits.
	/// </summary>
	public abstract class RState :
	IEquatable<RState>
	{
		#region Constructors

		protected RState()
		{
		}

		#endregion // Constructors


		#region Properties

		protected abstract bool isDefault
		{
			get;
		}

		public bool IsDefault
		{
			get
			{
				var result = isDefault;
				return result;
			}
		}

		#endregion // Properties


		#region Equals

		/// <summary>
		/// Subclasses override this to compare by content; the base counts two states as equal only
		/// if they are the same instance, so null is never equal.
		/// </summary>
		[Pure]
		protected virtual bool equals(RState other)
		{
			var result = ReferenceEquals(this, other);
			return result;
		}

		#region IEquatable<RState> Members

		[Pure]
		public bool Equals(RState other)
		{
			var result = equals(other);
			return result;
		}

		#endregion // IEquatable<RState> Members
		#endregion // Equals
	}
}
