namespace Ralsavel.Shell
{
	/// <summary>
	/// Представляет собой тип делегата для методов, производящих действия по сдвигу над предоставленным значением
	/// и типом <c>int</c>.
	/// </summary>
	/// <param name="obj1">Объект, участвующий в действии.</param>
	/// <param name="obj2">Сдвигающее значение.</param>
	/// <param name="resultingType">Тип, к которому относится результирующее значение.</param>
	/// <returns>Результирующее значение действия.</returns>
	public delegate object VariableTypeShiftOperation(object obj1, int obj2, out string resultingType);
}
