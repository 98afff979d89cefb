using System;

namespace Ralsavel.Core.Models
{
  /// <summary>
  /// Представляет данные объекта модели: его класс и имя.
  /// </summary>
  [Serializable]
	public sealed class ModelObjectData : IEquatable<ModelObjectData>
	{
		// Fields
		/// <summary>
		/// Класс, описывающий данные объекта модели.
		/// </summary>
		private readonly ModelClassData classData;

		/// <summary>
		/// Имя объекта модели.
		/// </summary>
		private readonly string name;


		// Properties
		/// <summary>
		/// Возвращает класс, описывающий данные объекта модели.
		/// </summary>
		public ModelClassData Class { get { return this.classData; } }

		/// <summary>
		/// Возвращает имя объекта модели.
		/// </summary>
		public string Name { get { return this.name; } }


		// Constructors
		/// <summary>
		/// Инициализирует новый экземпляр класса <see cref="ModelObjectData"/>.
		/// </summary>
		/// <param name="classData"><see cref="ModelClassData"/>, описывающий данные объекта модели.</param>
		/// <param name="name">Имя объекта модели.</param>
		internal ModelObjectData(ModelClassData classData, string name)
		{
			this.classData = classData;
			this.name = name;
		}


		// Equals
		/// <summary>
		/// Определяет, указывают ли текущий экземпляр и заданный объект на один и тот же объект данных.
		/// </summary>
		/// <param name="obj">Объект, который требуется сравнить с данный экземпляром.</param>
		/// <returns><c>true</c>, если заданный объект указывает на тот же объект данных; в ином случае — <c>false</c>.</returns>
		public override bool Equals(object obj)
		{
			// Includes the null check: null is not a ModelObjectData, so the result is false.
			if (!(obj is ModelObjectData)) return false;
			return Equals((ModelObjectData)obj);
		}

		/// <summary>
		/// Возвращает хеш-код текущего экземпляра <see cref="ModelObjectData"/>.
		/// </summary>
		/// <returns>32-разрядное целое со знаком, представляющее хеш-код для текущего объекта данных.</returns>
		public override int GetHashCode()
		{
			int openingHashCode = Class.GetHashCode();
			// With no name the hash is the class hash alone; this agrees with Equals, where two
			// null names compare equal.
			if (Name == null) return openingHashCode;
			return openingHashCode ^ Name.GetHashCode();
		}


    /// <summary>
    /// Возвращает строковое представление текущего объекта данных <see cref="ModelObjectData"/>, включающее значения свойств <see cref="ModelObjectData.Class"/> и <see cref="ModelObjectData.Name"/>.
    /// </summary>
    /// <returns>Строка, включающая значения свойств <see cref="ModelObjectData.Class"/> и <see cref="ModelObjectData.Name"/> текущего объекта данных.</returns>
    public override string ToString()
    {
      // With a null or empty name only the class text is shown, for example Rule instead of Rule
      // "R1".
      if (String.IsNullOrEmpty(Name)) return Class.TextName;
      return String.Format("{0} \"{1}\"", Class.TextName, Name);
    }


		// Static methods
		/// <summary>
		/// Определяет, указывают ли два объекта данных <see cref="ModelObjectData"/> на тот же объект данных модели.
		/// </summary>
		/// <param name="data1">Объект для сравнения с <paramref name="data2"/>.</param>
		/// <param name="data2">Объект для сравнения с <paramref name="data1"/>.</param>
		/// <returns><c>true</c>, если <paramref name="data1"/> и <paramref name="data2"/> указывают на тот же объект данных или если оба параметра равны NULL; в ином случае — <c>false</c>.</returns>
		public static bool Equals(ModelObjectData data1, ModelObjectData data2)
		{
			// Two nulls are equal, and null against a non-null is false; the == here is reference
			// comparison because no operator is overloaded.
			return data1 == null ? ReferenceEquals(data1, data2) : data1.Equals(data2);
		}


		// IEquatable implementation
		/// <summary>
		/// Определяет, указывает ли текущий экземпляр и заданный объект на один и тот же объект данных.
		/// </summary>
		/// <param name="other">Объект для сравнения с данным экземпляром.</param>
		/// <returns><c>true</c>, если <paramref name="other"/> и этот экземпляр указывают на тот же объект данных; в ином случае — <c>false</c>.</returns>
		public bool Equals(ModelObjectData other)
		{
			if (other == null) return false;
			// Names are compared ordinally and case-sensitively; Class must not be null, otherwise
			// this throws.
			return Name == other.Name && Class.Equals(other.Class);
		}
	}
}
