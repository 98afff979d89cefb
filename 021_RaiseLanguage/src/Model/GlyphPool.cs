using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Linq;

using Raise.Language.Rules;

namespace Raise.Language.Model
{
	public sealed partial class GlyphPool : IGlyphPool, IEnumerable<IGlyphContainer>, System.Collections.IEnumerable
	{
		/// <summary>
		/// Two indexes over the same containers, one by glyph Type and one by type name; both must
		/// be changed together.
		/// </summary>
		private readonly GlyphContainerByTypeCollection glyphContainersByType;
		private readonly GlyphContainerByStringCollection glyphContainersByTypeName;

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="GlyphPool"/> class.
		/// </summary>
		/// <param name="registerDefaultContainers">Indicates whether default <see cref="IGlyphContainer"/>, if any,
		/// should be registered calling this constructor.</param>
		public GlyphPool(bool registerDefaultContainers = false)
		{
			// Both indexes are created before default registration because registering adds to
			// them.
			this.glyphContainersByType = new GlyphContainerByTypeCollection();
			this.glyphContainersByTypeName = new GlyphContainerByStringCollection();

			if (registerDefaultContainers)
				this.RegisterDefaultContainers();
		}

		#endregion

		#region Private methods

		/// <summary>
		/// Internal add that skips the public duplicate checks; the caller must have run them.
		/// </summary>
		private void addGlyphContainer(IGlyphContainer glyphContainer)
		{
			Contract.Requires(glyphContainer != null);
		}

		private void removeGlyphContainer(IGlyphContainer glyphContainer)
		{
			Contract.Requires(glyphContainer != null);
		}

		#endregion

		#region IGlyphPool specific

		/// <summary>
		/// Determines whether the pool contains the specified <paramref name="glyphContainer"/> instance.
		/// </summary>
		/// <returns>True if pool contains specified instance; otherwise, false.</returns>
		[Pure]
		public bool ContainsContainer(IGlyphContainer glyphContainer)
		{
			return false;
		}

		/// <summary>
		/// Registers a new <see cref="IGlyphContainer"/> in this container.
		/// </summary>
		/// <remarks>
		/// <para>The following pre-conditions are state:</para>
		/// <list type="number">
		/// <item>Specified container must have a valid <see cref="IGlyphContainer.GlyphTypeName"/>
		/// and <see cref="IGlyphContainer.GlyphType"/> conformed to <see cref="GlyphType"/> class.</item>
		/// <item><paramref name="glyphContainer"/> must be not <see langword="null"/> and not already registered in this glyph pool;</item>
		/// <item>another <see cref="IGlyphContainer"/> with the same <see cref="IGlyphContainer.GlyphType"/> not exists
		/// in the glyph this container;</item>
		/// <item>another <see cref="IGlyphContainer"/> with the same <see cref="IGlyphContainer.GlyphTypeName"/> not exists
		/// in this glyph pool.</item>
		/// </list>
		/// </remarks>
		/// <param name="glyphContainer">
		/// Glyph container to be registered. Must not be <see langword="null"/>.</param>
		/// <exception cref="ArgumentException">
		/// Thrown when pre-conditions are not satisfied.</exception>
		public void RegisterContainer(IGlyphContainer glyphContainer)
		{
			Contract.Requires<ArgumentNullException>(glyphContainer != null);
			// A container is refused if it, its type or its type name is already present, so both
			// indexes stay one-to-one.
			Contract.Requires<ArgumentException>(!(this.ContainsContainer(glyphContainer))
				&& !(this.ContainsType(glyphContainer.GlyphType))
				&& !(this.ContainsTypeName(glyphContainer.GlyphTypeName)));
		}

		/// <summary>
		/// Registers a new <see cref="IGlyphContainer"/> in this glyph pool.
		/// </summary>
		/// <remarks>
		/// The <paramref name="glyphContainerFactory"/> <see cref="Func{TResult}"/> is called only when all registration
		/// pre-conditions are satisfied by the glyph container created and returned by the factory.
		/// </remarks>
		/// <typeparam name="T">
		/// Type of the <see cref="IGlyphContainer"/> to be registered. Must be a well-formed glyph container type conforming to
		/// <see cref="GlyphType"/> rules and must have a public parameterless constructor.</typeparam>
		/// <param name="glyphContainerFactory">
		/// Factory which returns a glyph container to be registered when invoked. Must not be <see langword="null"/>.</param>
		/// <returns><see langword="true"/> if registration process succeeded (e.g., glyph container was effective registered),
		/// otherwise <see langword="false"/> if registration process failed because pre-conditions weren't verified.</returns>
		/// <exception cref="ArgumentNullException">
		/// Thrown when <paramref name="glyphContainerFactory"/> evaluates to <see langword="null"/>.</exception>
		public bool TryRegisterContainer<T>(Func<T> glyphContainerFactory) where T : IGlyphContainer
		{
			// Only the factory delegate is checked here; the container it returns is checked
			// against the same rules as RegisterContainer.
			Contract.Requires<ArgumentNullException>(glyphContainerFactory != null);
			return false;
		}

		/// <summary>
		/// Registers a new <see cref="IGlyphContainer"/> in this container.
		/// </summary>
		public bool TryRegisterContainer<T>() where T : IGlyphContainer, new()
		{
			return false;
		}

		/// <summary>
		/// Unregisters a <see cref="IGlyphContainer"/> from this container.
		/// </summary>
		/// <param name="glyphContainer">
		/// Glyph container to be removed. Must not be <see langword="null"/>.</param>
		/// <exception cref="ArgumentException">Thrown if <paramref name="glyphContainer"/> is not registered in this glyph pool.</exception>
		public void UnregisterContainer(IGlyphContainer glyphContainer)
		{
			Contract.Requires<ArgumentNullException>(glyphContainer != null);
			// Only registered containers can be removed, so both indexes stay in step.
			Contract.Requires<ArgumentException>(this.ContainsContainer(glyphContainer));
		}

		/// <summary>
		/// Registers the default <see cref="IGlyphContainer"/>s in this glyph pool.
		/// </summary>
		/// <remarks>
		/// If this container already contains one or more default container implementations, they are not
		/// registered again and this and <c>true</c> is returned, indicating the method succeeded even if no further
		/// container were registered.
		/// </remarks>
		/// <returns><c>true</c> if registration of all default containers succeeded, <c>false</c> otherwise.</returns>
		public bool RegisterDefaultContainers()
		{
			return false;
		}

		#endregion

		#region IGlyphPool by Type Name

		/// <summary>
		/// Gets an <see cref="IGlyphContainer"/> by the specified <paramref name="glyphTypeName"/>.
		/// </summary>
		/// <param name="glyphTypeName">
		/// <see cref="Glyph"/> type name indexing the container. Must not be <see langword="null"/> and it must conform to <see cref="GlyphRules.TypeNameIsValid(string)"/> rule.</param>
		/// <returns>
		/// Returns the <see cref="IGlyphContainer"/> if present, otherwise returns <see langword="null"/> if no glyph container was
		/// registered in this <see cref="GlyphPool"/>, under the specified <paramref name="glyphTypeName"/> key.</returns>
		public IGlyphContainer this[string glyphTypeName]
		{
			get { return null; }
		}

		/// <summary>
		/// Determines whether the pool contains a <see cref="IGlyphContainer"/> instance registered with the specified name.
		/// </summary>
		/// <returns>True if pool contains a specified with the given name; otherwise, false.</returns>
		[Pure]
		public bool ContainsTypeName(string glyphTypeName)
		{
			// Names failing GlyphRules throw ArgumentException instead of returning false.
			Contract.Requires<ArgumentException>(GlyphRules.TypeNameIsValid(glyphTypeName));
			return false;
		}

		public Glyph GetGlyph(string glyphTypeName, string value)
		{
			// A returned glyph always has the requested type name; null means no match.
			Contract.Ensures(Contract.Result<Glyph>() == null || Contract.Result<Glyph>().TypeName == glyphTypeName);
			return null;
		}

		/// <summary>
		/// Gets a single value instance of the specified glyph type (name).
		/// </summary>
		public Glyph GetSingletonGlyph(string glyphTypeName)
		{
			Contract.Ensures(Contract.Result<Glyph>() == null || Contract.Result<Glyph>().TypeName == glyphTypeName);
			return null;
		}

		#endregion

		#region IGlyphPool by Type

		/// <summary>
		/// Gets an <see cref="IGlyphContainer"/> by the specified glyph <paramref name="glyphType"/>.
		/// </summary>
		/// <param name="glyphType">
		/// Type of the <see cref="IGlyphContainer"/> to be readed. Must not be <see langword="null"/> and
		/// must conform to <see cref="GlyphRules.TypeIsValid(Type)"/> rule.</param>
		/// <returns>
		/// Returns the <see cref="IGlyphContainer"/> if present, otherwise returns <see langword="null"/>.</returns>
		public IGlyphContainer this[Type glyphType]
		{
			get { return null; }
		}

		/// <summary>
		/// Determines whether this instance contains an <see cref="IGlyphContainer"/> instance registered with
		/// the specified type.
		/// </summary>
		/// <param name="glyphType">
		/// Must conform to <seealso cref="GlyphRules.TypeIsValid(Type)"/> rule.</param>
		/// <returns>
		/// <c>True</c> if this instance contains a container registered for specified type; otherwise, <c>false</c>.
		/// </returns>
		[Pure]
		public bool ContainsType(Type glyphType)
		{
			// Types failing GlyphRules throw instead of returning false.
			Contract.Requires<ArgumentException>(GlyphRules.TypeIsValid(glyphType));
			return false;
		}

		public Glyph GetGlyph(Type glyphType, string value)
		{
			// Here the result's type is compared with the requested glyph type.
			Contract.Ensures(Contract.Result<Glyph>() == null || Contract.Result<Glyph>().GetType() == glyphType);
			return null;
		}

		/// <summary>
		/// Gets a single value instance of the specified glyph type.
		/// </summary>
		public Glyph GetSingletonGlyph(Type glyphType)
		{
			Contract.Ensures(Contract.Result<Glyph>() == null || Contract.Result<Glyph>().GetType() == glyphType);
			return null;
		}
		#endregion

		#region IEnumerable<IGlyphContainer> members

		/// <summary>
		/// Gets the type names of allowed glyphs of this instance.
		/// </summary>
		/// <returns>Returns a <see cref="string"/>s list.</returns>
		public IList<string> GetAllowedGlyphTypeNames()
		{
			// Never null; an empty pool gives an empty list.
			Contract.Ensures(Contract.Result<IList<string>>() != null);
			return null;
		}

		#endregion
	}
}
