namespace Ralsavel.Shell
{
	/// <summary>
	/// Представляет собой тип делегата для методов, константных по результату,
	/// производящих действия над предоставленными значениями уверенности (не <see cref="ConfidenceFactorKeys.Unknown"/>).
	/// </summary>
	/// <param name="confidenceFactor1">Фактор уверенности, участвующий в действии.</param>
	/// <param name="confidenceFactor2">Фактор уверенности, участвующий в действии.</param>
	/// <returns>Результирующее значение действия.</returns>
	public delegate ConfidenceFactor ConfidenceFunction(ConfidenceFactor confidenceFactor1, ConfidenceFactor confidenceFactor2);
}
