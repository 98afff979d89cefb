namespace Ralsavel.Resources
{
	/// <summary>
	/// Определяет типы значений ресурса.
	/// </summary>
	public enum ResourceType
	{
		/// <summary>
		/// Пустое значение.
		/// </summary>
		Empty,
		/// <summary>
		/// Произвольное значение.
		/// </summary>
		Custom,
		/// <summary>
		/// Значение Int16.
		/// </summary>
		Int16,
		/// <summary>
		/// Значение Int32.
		/// </summary>
		Int32,
		/// <summary>
		/// Значение Int64.
		/// </summary>
		Int64,
		/// <summary>
		/// Значение UInt16.
		/// </summary>
		UInt16,
		/// <summary>
		/// Значение UInt32.
		/// </summary>
		UInt32,
		/// <summary>
		/// Значение UInt64.
		/// </summary>
		UInt64,
		/// <summary>
		/// Значение String.
		/// </summary>
		String,
		/// <summary>
		/// Значение Boolean.
		/// </summary>
		Boolean,
		/// <summary>
		/// Значение Byte.
		/// </summary>
		Byte,
		/// <summary>
		/// Значение SByte.
		/// </summary>
		SByte,
		/// <summary>
		/// Значение Char.
		/// </summary>
		Char,
		/// <summary>
		/// Значение Decimal.
		/// </summary>
		Decimal,
		/// <summary>
		/// Значение Single.
		/// </summary>
		Single,
		/// <summary>
		/// Значение Double.
		/// </summary>
		Double,
		/// <summary>
		/// Значение DateTime.
		/// </summary>
		DateTime,
		/// <summary>
		/// Массив произвольных значений.
		/// </summary>
		CustomArray,
		/// <summary>
		/// Массив Int16.
		/// </summary>
		Int16Array,
		/// <summary>
		/// Массив Int32.
		/// </summary>
		Int32Array,
		/// <summary>
		/// Массив Int64.
		/// </summary>
		Int64Array,
		/// <summary>
		/// Массив UInt16.
		/// </summary>
		UInt16Array,
		/// <summary>
		/// Массив UInt32.
		/// </summary>
		UInt32Array,
		/// <summary>
		/// Массив UInt64.
		/// </summary>
		UInt64Array,
		/// <summary>
		/// Массив String.
		/// </summary>
		StringArray,
		/// <summary>
		/// Массив Boolean.
		/// </summary>
		BooleanArray,
		/// <summary>
		/// Массив Byte.
		/// </summary>
		ByteArray,
		/// <summary>
		/// Массив SByte.
		/// </summary>
		SByteArray,
		/// <summary>
		/// Массив Char.
		/// </summary>
		CharArray,
		/// <summary>
		/// Массив Decimal.
		/// </summary>
		DecimalArray,
		/// <summary>
		/// Массив Single.
		/// </summary>
		SingleArray,
		/// <summary>
		/// Массив Double.
		/// </summary>
		DoubleArray,
		/// <summary>
		/// Массив DateTime.
		/// </summary>
		DateTimeArray
	}
}
