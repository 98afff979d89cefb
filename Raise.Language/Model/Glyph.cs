using System;
using System.Diagnostics.Contracts;
using System.Xml.Serialization;

using Raise.Language.Rules;
using Raise.ObjectModel;

namespace Raise.Language.Model
{
	/// <summary>
	/// Represents a glyph in the first notation of <c>The Knowledge</c>.
	/// </summary>
	public abstract class Glyph
	{
		#region Fields

		#region Serialized

		/// <summary>
		/// a type name should not be provided to a typed glyph 
		/// because it should know its type itself
		/// </summary>
		private readonly string typeName;
		/// <summary>
		/// should be unique among all glyphs of the same type
		/// </summary>
		private readonly string value;

		#endregion // Serialized


		#region Non-Serialized

		/// <summary>
		/// Stops the invariant from re-entering itself while it evaluates the rules.
		/// </summary>
		protected bool isTransition = false;

		/// <summary>
		/// Re-entry guard of the subclasses' invariant methods.
		/// </summary>
		protected bool evaluatingInvariant;

		#endregion // Non-Serialized

		#endregion // Fields


		#region Constructors

		protected Glyph(string typeName, string value)
		{
			Contract.Requires<ArgumentException>(GlyphRules.TypeNameIsValid(typeName));
			Contract.Requires<ArgumentException>(GlyphRules.ValueIsValid(value));

			this.typeName = typeName;
			this.value = value;
		}

		#endregion // Constructors


		#region Properties

		public string TypeName
		{
			get
			{
				var result = this.typeName;
				Contract.Ensures(GlyphRules.TypeNameIsValid(result));
				return result;
			}
		}

		public string Value
		{
			get
			{
				var result = this.value;
				Contract.Ensures(GlyphRules.ValueIsValid(result));
				return result;
			}
		}


		#endregion // Properties


		#region Invariant

		[ContractInvariantMethod]
		protected virtual void Invariant()
		{
			// Sets the flag before checking, so nested invariant calls return without checking
			// again.
			if (!this.isTransition)
			{
				this.isTransition = true;

				try
				{
					// Both fields must always satisfy the glyph rules, since the getters promise
					// valid results.
					Contract.Invariant(GlyphRules.TypeNameIsValid(this.typeName));
					Contract.Invariant(GlyphRules.ValueIsValid(this.value));
				}
				finally
				{
					this.isTransition = false;
				}
			}
		}

		[ContractInvariantMethod]
		protected virtual void InvariantMethod()
		{
			Invariant();
		}

		[ContractInvariantMethod]
		protected virtual void __ObjectInvariant()
		{
			Invariant();
		}

		#endregion // Invariant
	}
}
