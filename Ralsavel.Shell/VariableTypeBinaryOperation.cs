namespace Ralsavel.Shell
{
	/// <summary>
	/// Представляет собой тип делегата для методов, производящих действия над предоставленными значениями.
	/// </summary>
	/// <param name="obj1">Объект, участвующий в действии.</param>
	/// <param name="obj2">Объект, участвующий в действии.</param>
	/// <param name="resultingType">Тип, к которому относится результирующее значение.</param>
	/// <returns>Результирующее значение действия.</returns>
	public delegate object VariableTypeBinaryOperation(object obj1, object obj2, out string resultingType);
}
