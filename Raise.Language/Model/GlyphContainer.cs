/*
 * Holds every allowed glyph of one glyph type in a GlyphCollection that subclass constructors fill
 * through AddGlyph, and answers lookups by value, membership tests, enumeration and the list of
 * allowed values. Whether the type is a singleton is fixed at construction, and the invariant then
 * requires exactly one stored glyph. The isTransition flag, shared with subclasses, is raised
 * around lookups so the invariant check is skipped while it is set. The explicit IGlyphContainer
 * members wrap the typed lookups and add contracts on the runtime type and type name of the
 * result.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Linq;
using System.Xml.Serialization;

using Raise;
using Raise.Language.Rules;

namespace Raise.Language.Model
{
	/// <summary>
	/// Represents a glyph container for a specific glyph type.
	/// </summary>
	/// <typeparam name="T">A glyph type.</typeparam>
	/// <remarks>
	/// <para>
	/// In general, the purpose of a glyph container is to answer 
	/// the following two questions about a specific glyph type:
	/// <list type="number">
	/// <item>
	/// <description>What are the allowed glyph values?</description>
	/// </item>
	/// <item>
	/// <description>Is the instance itself a singleton?</description>
	/// </item>
	/// </list>
	/// </para>
	/// </remarks>
	public abstract class GlyphContainer<T> :
	IGlyphContainer<T>
	where T : Glyph
	{
		#region Fields

		#region Non-Serialized

		private readonly bool glyphIsSingleton;
		private readonly GlyphCollection<T> items;

		/// <summary>
		/// Set while a lookup runs and while Invariant itself runs, so a nested Invariant call
		/// returns without checking.
		/// </summary>
		protected bool isTransition;

		/// <summary>
		/// Re-entry guard of the subclasses' invariant methods.
		/// </summary>
		protected bool evaluatingInvariant;

		#endregion // Non-Serialized

		#endregion // Fields


		#region Constructors

		protected GlyphContainer(bool glyphIsSingleton)
		{
			this.glyphIsSingleton = glyphIsSingleton;
			this.items = new GlyphCollection<T>();
		}

		#endregion // Constructors


		#region GlyphContainerMembers

		#region Identification

		public abstract string GlyphTypeName { get; }

		#endregion // Identification



		/// <summary>
		/// This is the only way the container gets filled; subclasses call it from their
		/// constructors, and a null item is rejected with ArgumentNullException before it reaches
		/// the collection.
		/// </summary>
		protected void AddGlyph(T item)
		{
			if (item == null)
				throw new ArgumentNullException("item");

			this.items.Add(item);
		}

		[Pure]
		protected bool ContainsGlyphValue(string glyphValue)
		{
			Contract.Requires(GlyphRules.ValueIsValid(glyphValue));

			var result = this.items.Contains(glyphValue);
			return result;
		}

		[Pure]
		protected bool ContainsGlyph(T item)
		{
			var result = this.items.Contains(item);
			return result;
		}

		/// <summary>
		/// Virtual so subclasses can change the rule; by default a value is allowed only if a glyph
		/// with that value was added.
		/// </summary>
		public virtual bool ValueIsAllowed(string value)
		{
			Contract.Requires(GlyphRules.ValueIsValid(value));

			var result = ContainsGlyphValue(value);
			return result;
		}

		#endregion // GlyphContainerMembers


		#region IGlyphContainer<T> Members

		public bool GlyphIsSingleton
		{
			get
			{
				var result = glyphIsSingleton;
				return result;
			}
		}

		public Type GlyphType
		{
			get
			{
				Contract.Ensures(Contract.Result<Type>() != null);
				Contract.Ensures(Contract.Result<Type>().IsSubclassOf(typeof(Glyph)));

				var result = typeof(T);
				return result;
			}
		}

		/// <summary>
		/// Looks the glyph up through the collection's string indexer, keyed by value, with
		/// isTransition raised for the duration of the lookup.
		/// </summary>
		public T GetGlyph(string value)
		{
			T result;

			isTransition = true;

			result = this.items[value];

			isTransition = false;

			return result;
		}

		/// <summary>
		/// Returns the first stored glyph; in a singleton container the invariant makes it the only
		/// one.
		/// </summary>
		public T GetSingletonGlyph()
		{
			T result;

			isTransition = true;

			result = this.items[0];

			isTransition = false;

			return result;
		}

		#region Explicit Interface

		/// <summary>
		/// Non-generic view of GetGlyph; the ensures clauses promise a non-null glyph whose runtime
		/// type is exactly T and whose TypeName matches GlyphTypeName.
		/// </summary>
		Glyph IGlyphContainer.GetGlyph(string value)
		{
			Contract.Requires(GlyphRules.ValueIsValid(value));
			Contract.Ensures(Contract.Result<Glyph>() != null);
			Contract.Ensures(Contract.Result<Glyph>().GetType() == ((IGlyphContainer)this).GlyphType);
			Contract.Ensures(Contract.Result<Glyph>().TypeName == ((IGlyphContainer)this).GlyphTypeName);

			Glyph result = GetGlyph(value);
			return result;
		}

		Glyph IGlyphContainer.GetSingletonGlyph()
		{
			Contract.Requires(((IGlyphContainer)this).GlyphIsSingleton);
			Contract.Ensures(Contract.Result<Glyph>() != null);
			Contract.Ensures(Contract.Result<Glyph>().GetType() == ((IGlyphContainer)this).GlyphType);
			Contract.Ensures(Contract.Result<Glyph>().TypeName == ((IGlyphContainer)this).GlyphTypeName);

			Glyph result = GetSingletonGlyph();
			return result;
		}

		#endregion // Explicit Interface

		#endregion // IGlyphContainer<T> Members


		#region IEnumerable<T> Members

		public IEnumerator<T> GetEnumerator()
		{
			var result = this.items.GetEnumerator();
			Contract.Ensures(result != null);

			return result;
		}

		#region Explicit Interface

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			var result = GetEnumerator();
			Contract.Ensures(result != null);

			return result;
		}

		#endregion // Explicit Interface

		/// <summary>
		/// Copies the values in enumeration order into a new array, so later AddGlyph calls don't
		/// change it, and adding to the returned list throws NotSupportedException.
		/// </summary>
		public IList<string> GetAllowedGlyphValues()
		{
			isTransition = true;

			var result = this.items.Select(glyph => glyph.Value).ToArray();
			Contract.Ensures(result != null);

			isTransition = false;

			return result;
		}

		#endregion // IEnumerable<T> Members


		#region Invariant

		[ContractInvariantMethod]
		protected virtual void Invariant()
		{
			if (!this.isTransition)
			{
				this.isTransition = true;

				try
				{
					// Example: ZeroGlyphContainer passes true and adds one glyph, which satisfies
					// the first branch; a non-singleton container may hold any count, including
					// zero.
					Contract.Invariant(
						this.GlyphIsSingleton && this.items.Count == 1
						||
						!this.GlyphIsSingleton);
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
		protected virtual void ObjectInvariant()
		{
			Invariant();
		}

		[ContractInvariantMethod]
		protected virtual void objectInvariant()
		{
			Invariant();
		}

		#endregion // Invariant
	}
}
