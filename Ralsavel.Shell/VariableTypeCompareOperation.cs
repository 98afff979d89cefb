namespace Ralsavel.Shell
{
	/// <summary>
	/// Представляет собой тип делегата для методов возвращающих <c>bool</c>
	/// и производящих действия над предоставленными значениями.
	/// </summary>
	/// <param name="obj1">Объект, участвующий в действии.</param>
	/// <param name="obj2">Объект, участвующий в действии.</param>
	/// <returns>
	/// Возвращает <c>true</c>, если <paramref name="obj1"></paramref>
	/// удовлетворяет условию относительно <paramref name="obj2"/>. Возвращает <c>false</c> в противном случае.
	/// </returns>
	public delegate bool VariableTypeCompareOperation(object obj1, object obj2);
}
