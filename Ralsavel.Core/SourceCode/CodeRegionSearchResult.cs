using System;

namespace Ralsavel.Core.SourceCode
{
	/// <summary>
	/// Результат поиска области кода.
	/// </summary>
	public sealed class CodeRegionSearchResult
	{
		/// <summary>
		/// Найденная область кода; <see langword="null"/>, если область не найдена.
		/// </summary>
		public CodeRegion Region { get; private set; }

		/// <summary>
		/// Тип найденной области кода.
		/// </summary>
		public CodeRegionType RegionType { get; private set; }

		/// <summary>
		/// Значение, показывающее, что область кода найдена.
		/// </summary>
		public bool IsFound
		{
			get
			{
				return Region != null;
			}
		}

		/// <summary>
		/// Инициализирует новый экземпляр класса <see cref="CodeRegionSearchResult"/>, используя найденную область и её тип.
		/// </summary>
		/// <param name="region">Найденная область кода.</param>
		/// <param name="regionType">Тип найденной области кода.</param>
		/// <exception cref="ArgumentException">Область не задана, а тип отличен от <see cref="CodeRegionType.None"/>; либо область задана, а тип равен <see cref="CodeRegionType.None"/>.</exception>
		public CodeRegionSearchResult(CodeRegion region, CodeRegionType regionType)
		{
			// These two checks make Region and RegionType agree: null always goes with None, and a
			// found region never has the type None.
			if (region == null && regionType != CodeRegionType.None)
				throw new ArgumentException("Значение свойства RegionType должно быть задано как None.", "regionType");

			// Because of these checks, IsFound can rely on Region alone and still imply that
			// RegionType is not None.
			if (region != null && regionType == CodeRegionType.None)
				throw new ArgumentException("Значение свойства Region должно быть задано как null.", "region");

			Region = region;
			RegionType = regionType;
		}

		/// <summary>
		/// Инициализирует новый экземпляр класса <see cref="CodeRegionSearchResult"/>, представляющий ненайденную область.
		/// </summary>
		public CodeRegionSearchResult()
			: this(null, CodeRegionType.None)
		{
		}
	}
}
