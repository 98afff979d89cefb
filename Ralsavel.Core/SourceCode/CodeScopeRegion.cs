using System;

namespace Ralsavel.Core.SourceCode
{
	/// <summary>
	/// Представляет область <see cref="CodeScope"/> в исходном коде.
	/// </summary>
	public sealed class CodeScopeRegion : CodeRegion
	{
		#region Scope.

		/// <summary>
		/// Хранит значение свойства.
		/// </summary>
		private CodeScope scope;

		#endregion

		#region Constructors.

		/// <summary>
		/// Создает экземпляр <see cref="CodeScopeRegion"/> на основе заданного параметра <paramref name="scope"/>.
		/// </summary>
		/// <param name="scope">Init. <see cref="Scope"/>.</param>
		private void construct(CodeScope scope)
		{
			// Allows the setter to run past the read-only check while the constructor is filling
			// in a read-only region.
			IsInitializing = true;

			this.Scope = scope;

			IsInitializing = false;
		}
		
		#endregion

		#region Zone.

		/// <summary>
		/// Определяет тип скобок, который использовался в исходном указанной области.
		/// </summary>
		/// <value>Тип скобок, указанных в исходном коде.</value>
		public CodeScope Scope
		{
			get { return scope; }
			set
			{
				CheckReadOnly();
				// Null is rejected even during initialization, so Scope is never null after
				// construction.
				if (value == null)
				{
					throw new ArgumentNullException("Scope");
				}
				scope = value;
			}
		}

		#endregion

		#region Constructors.

		/// <summary>
		/// Создает экземпляр <see cref="CodeScopeRegion"/> на основе заданных параметров.
		/// </summary>
		/// <param name="scope">Init. <see cref="Scope"/>.</param>
		/// <param name="regionStart">Init. <see cref="CodeRegion.RegionStart"/>.</param>
		/// <param name="regionEnd">Init. <see cref="CodeRegion.RegionEnd"/>.</param>
		/// <param name="isReadOnly">Init. <see cref="CodeRegion.IsReadOnly"/>.</param>
		public CodeScopeRegion(CodeScope scope, int regionStart, int regionEnd, bool isReadOnly = false)
			: base(regionStart, regionEnd, isReadOnly)
		{
			// Runs after the base constructor, so IsReadOnly is already set when construct lowers
			// the guard.
			construct(scope);
		}

		/// <summary>
		/// Создает экземпляр <see cref="CodeScopeRegion"/> на основе заданных параметров.
		/// </summary>
		/// <param name="scope">Init. <see cref="Scope"/>.</param>
		/// <param name="regionIndex">Init. <see cref="CodeRegion.RegionStart"/> и <see cref="CodeRegion.RegionEnd"/>.
		/// </param>
		/// <param name="isReadOnly">Init. <see cref="CodeRegion.IsReadOnly"/>.</param>
		public CodeScopeRegion(CodeScope scope, int regionIndex, bool isReadOnly = false)
			: this(scope, regionIndex, regionIndex, isReadOnly) { }

		/// <summary>
		/// Создает экземпляр <see cref="CodeScopeRegion"/> на основе заданного параметра <paramref name="region"/>.
		/// </summary>
		/// <param name="region">Init. <see cref="CodeRegion.RegionStart"/> и <see cref="CodeRegion.RegionEnd"/>.</param>
		/// <param name="isReadOnly">Init. <see cref="CodeRegion.IsReadOnly"/>.</param>
		public CodeScopeRegion(CodeRegion region, bool isReadOnly = false)
			: base(region, isReadOnly)
		{
			// The cast throws if region is not a CodeScopeRegion, even though the parameter type
			// accepts any CodeRegion.
			construct(((CodeScopeRegion)region).Scope);
		}

		#endregion

		#region Setup(...).

		/// <summary>
		/// Устанавливает значения анализируемой зоны, и областей, задающих скобки, регистрируя их как кавычки,
		/// скобки или фигурные скобки.
		/// </summary>
		/// <param name="scope">Устанавливаемое значение свойства <see cref="CodeScopeRegion.Scope"/>.</param>
		/// <param name="regionStart">Параметр, устанавливаемый операцией
		/// <see cref="CodeRegion.SetupParameters(Int32,Int32)"/>.</param>
		/// <param name="regionEnd">Параметр, устанавливаемый операцией
		/// <see cref="CodeRegion.SetupParameters(Int32,Int32)"/>.</param>
		public void Setup(CodeScope scope, int regionStart, int regionEnd)
		{
			// The scope is set before the bounds; if the bounds call then throws, the new scope
			// stays in place.
			this.Scope = scope;
			Setup(regionStart, regionEnd);
		}

		/// <summary>
		/// Устанавливает значения анализируемой зоны, и областей, задающих скобки, регистрируя их как кавычки,
		/// скобки или фигурные скобки.
		/// </summary>
		/// <param name="scope">Устанавливаемое значение свойства <see cref="CodeScopeRegion.Scope"/>.</param>
		/// <param name="regionIndex">Параметр, устанавливаемый операциями со входными индексами
		/// <see cref="CodeRegion.SetupParameters(Int32)"/>.</param>
		public void Setup(CodeScope scope, int regionIndex)
		{
			this.Scope = scope;
			Setup(regionIndex);
		}

		/// <summary>
		/// Устанавливает значения анализируемой зоны, и областей, задающих скобки, регистрируя их как кавычки,
		/// скобки или фигурные скобки.
		/// </summary>
		/// <param name="region">Копируемая анализируемая зона, и области, задающие скобки.</param>
		/// <exception cref="ArgumentNullException">Параметр <paramref name="region"/> не может быть <c>null</c>.
		/// </exception>
		public void Setup(CodeScopeRegion region)
		{
			// Checked before reading region.Scope or its bounds, which would otherwise fail on
			// null.
			if (region == null)
			{
				throw new ArgumentNullException("region");
			}
			Setup(region.Scope, region.RegionStart, region.RegionEnd);
		}

		#endregion

		/// <summary>
		/// В производном классе, создает копию текущего экземпляра, защищенную от изменения.
		/// </summary>
		/// <returns>Новый <see cref="CodeScopeRegion"/>, защищенный от изменения.</returns>
		protected override CodeRegion asReadOnly() { return new CodeScopeRegion(this, true); }
	}
}
