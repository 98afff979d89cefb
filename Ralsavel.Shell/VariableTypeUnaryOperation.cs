namespace Ralsavel.Shell
{
	/// <summary>
	/// Представляет собой тип делегата для методов, производящих действия над предоставленным значением.
	/// </summary>
	/// <param name="obj">Объект, участвующий в действии.</param>
	/// <param name="resultingType">Тип, к которому относится результирующее значение.</param>
	/// <returns>Результирующее значение действия.</returns>
	public delegate object VariableTypeUnaryOperation(object obj, out string resultingType);
}
