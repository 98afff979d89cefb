using System;
using System.Diagnostics.Contracts;

using Raise.Language.Rules;

namespace Raise.Language.Model
{
	/// <summary>
	/// Represents a singleton glyph in the first notation of <c>The Knowledge</c> 
	/// that explicitly denotes that the argument of the desired object must be printed in notation.
	/// </summary>
	/// <remarks>
	/// <para>
	/// An example of how to use the object glyph (./ this is the example of printing an integer number 1 in notation):
	/// <code language="The Knowledge">
	/// /Object/ = 1
	/// </code>
	/// </para>
	/// <para>
	/// <note type="tip">
	/// You should be very careful with using this functionality because it can 
	/// cause terrible fails of the system by stack overflow errors.
	/// A safer solution is to use indirect way 
	/// by the second notation of <c>The Knowledge</c>.
	/// </note>
	/// </para>
	/// </remarks>
	public sealed class ObjectGlyph :
	Glyph
	{
		#region Nested Declarations

		/// <summary>
		/// The type name and the only value are both "Object", so every instance is equal by value.
		/// </summary>
		public const string Name = "Object";
		public const string SingletonValue = "Object";

		#endregion // Nested Declarations


		#region Constructors

		internal ObjectGlyph() :
		base(Name, SingletonValue)
		{
			#region Contract

			{
				// Saves and restores the caller's flag, so construction inside a transition does
				// not clear it early.
				var isTransition = this.isTransition;
				this.isTransition = true;

				this.isTransition = isTransition;
			}

			#endregion // Contract

			// Checks the invariant explicitly once the base fields are set.
			Invariant();
		}

		#endregion // Constructors


		#region Invariant

		[ContractInvariantMethod]
		protected override void Invariant()
		{
			base.Invariant();

			if (!this.isTransition)
			{
				this.isTransition = true;

				// No additional members

				this.isTransition = false;
			}
		}

		#endregion // Invariant
	}
}
