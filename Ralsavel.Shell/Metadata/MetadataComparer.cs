using System;
using System.Collections.Generic;

namespace Ralsavel.Shell.Metadata
{
	/// <summary>
	/// Реализует IComparer для объектов в целом, путем сравнения полей данных объектов,
	/// указанных в классе MetadataValueExtractor.
	/// </summary>
	/// <remarks>
	/// MetadataComparer является абстрактным классом, который наследуют
	/// конкретные реализации, такие, как MetadataPriorityComparer, а также пользовательские типы
	/// которые реализуют сложную логику сравнения.
	/// </remarks>
	/// <typeparam name="T">Тип объекта, для которого осуществляется сравнение полей</typeparam>
	public abstract class MetadataComparer<T> : IComparer<T>
	{
		#region Конструкторы

		/// <summary>
		/// The value extractor is required and cannot be changed after construction.
		/// </summary>
		protected MetadataComparer(MetadataValueExtractor<T> valueExtractor)
		{
			if (valueExtractor == null)
			{
				throw new ArgumentNullException("valueExtractor");
			}

			ValueExtractor = valueExtractor;
		}

		#endregion

		#region Абстрактные методы

		/// <summary>
		/// Сравнивает полученные из объекта T значения полей.
		/// </summary>
		/// <param name="valueX">Значение метаданных для первого объекта</param>
		/// <param name="valueY">Значение метаданных для второго объекта</param>
		protected abstract int CompareMetadata(object valueX, object valueY);
		
		#endregion

		#region Свойства

		/// <summary>
		/// Извлекатель значений полей данных объектов.
		/// </summary>
		public MetadataValueExtractor<T> ValueExtractor { get; private set; }

		#endregion
		
		#region Методы IComparer

		/// <summary>
		/// Возвращает результат сравнения данных объектов. Если объекты равны,
		/// возвращает 0. Если объект x превосходит объект y, возвращает положительное
		/// число, если объект y превосходит объект x - отрицательное.
		/// </summary>
		public int Compare(T x, T y)
		{
			// Null objects are rejected here, rather than ordered first, so sorts with null
			// elements throw. For value types T, this check never fires.
			if (x == null)
			{
				throw new ArgumentNullException("x");
			}
			if (y == null)
			{
				throw new ArgumentNullException("y");
			}
			
			object valueX = ValueExtractor.GetValue(x);
			object valueY = ValueExtractor.GetValue(y);

			// Only the extracted values are compared; objects with equal values compare as equal.
			return CompareMetadata(valueX, valueY);
		}	
		
		#endregion
	}

	/// <summary>
	/// Реализация IComparer для объектов в целом, путем сравнения полей данных
	/// объектов, приведенных к типу Int64, указанных в классе MetadataValueExtractor.
	/// </summary>
	/// <typeparam name="T">Тип объекта, для которого осуществляется сравнение полей</typeparam>
	public class MetadataPriorityComparer<T> : MetadataComparer<T>
	{
		#region Конструкторы

		/// <summary>
		/// The extracted values must be boxed long values.
		/// </summary>
		public MetadataPriorityComparer(MetadataValueExtractor<T> valueExtractor) : base(valueExtractor) {}

		#endregion
		
		#region Защищенные методы
		
		/// <summary>
		/// Приводит значения объектов к типу Int64 и сравнивает их.
		/// </summary>
		/// <param name="valueX">Значение метаданных для первого объекта</param>
		/// <param name="valueY">Значение метаданных для второго объекта</param>
		protected sealed override int CompareMetadata(object valueX, object valueY)
		{
			// Unboxing needs exactly a long; a boxed int or a null value makes it throw an error.
			long priorityX = (long)valueX;
			long priorityY = (long)valueY;

			// Ascending order: a larger priority gives a positive result.
			return priorityX.CompareTo(priorityY);
		}
		
		#endregion
	}
}
