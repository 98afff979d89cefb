namespace Ralsavel.Shell
{
	/// <summary>
	/// Представляет собой тип делегата для методов, возвращающих <c>bool</c>
	/// и производящих действия над предоставленным значением.
	/// </summary>
	/// <param name="obj">Объект, участвующий в действии.</param>
	/// <returns>
	/// Возвращает <c>true</c>, если <paramref name="obj"></paramref>
	/// удовлетворяет условию. Возвращает <c>false</c> в противном случае.
	/// </returns>
	public delegate bool VariableTypePredicateOperation(object obj);
}
