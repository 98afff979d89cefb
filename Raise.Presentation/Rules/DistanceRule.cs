using Raise.Measures;
using Raise.Hardware.Rules;

namespace Raise.Presentation.Rules
{
	/// <summary>
	/// Представляет класс правила валидации значения расстояния.
	/// </summary>
	/// <remarks>
	/// Класс не может быть наследован.
	/// </remarks>
	public sealed class DistanceRule : MeasureValidationRule<double, IDistanceMeasure>
	{
		/// <summary>
		/// Инициализирует новый экземпляр класса <see cref="DistanceRule" />.
		/// </summary>
		public DistanceRule()
		{
		}
		
		/// <summary>
		/// Возвращает значение, указывающее, является ли заданное значение расстояния корректным с точки зрения правила валидации.
		/// </summary>
		/// <param name="value">
		/// Значение.
		/// </param>
		/// <returns>
		/// <see langword="true"/>, если значение расстояния корректно с точки зрения правила валидации; в противном случае <see langword="false"/>.
		/// </returns>
		protected override bool IsValid(double value)
		{
			// Checks that a unit has been assigned before the value is interpreted in that unit.
			CheckMeasure();

			// The value is first checked as a plain number. Only then is it wrapped with the
			// rule's unit and checked against the hardware limits, so the same number can pass in
			// one unit and fail in another.
			return Distance.ValueIsValid(value) && RobotHardwareOptionsRules.DistanceIsValid(new Distance(value, Measure));
		}
	}
}
