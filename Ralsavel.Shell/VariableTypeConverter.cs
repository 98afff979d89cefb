namespace Ralsavel.Shell
{
	/// <summary>
	/// Представляет собой тип делегата для методов, делегат которого
	/// определен в конструкторе <see cref="VariableType"/> и участвует
	/// в приведении типа системы <see cref="VariableType"/> как к типам библиотеки,
	/// так и непосредственно к типу <see cref="VariableValue"/>.
	/// </summary>
	/// <param name="value">Значение конвертируемого типа.</param>
	/// <returns>Конвертированное значение предоставленного значения.</returns>
	public delegate object VariableTypeConverter(object value);
}
