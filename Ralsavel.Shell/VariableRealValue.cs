using Ralsavel.ObjectModel;
using Ralsavel.Shell.GlobalContext;

namespace Ralsavel.Shell
{
	/// <summary>
	/// Обеспечивает поддержку переменных вещественного типа.
	/// </summary>
	public sealed class VariableRealValue: VariableConfidenceValue
	{
		/// <summary>
		/// Возвращает или задает значение переменной.
		/// </summary>
		public double Value
		{
			get
			{
				// The cast throws if the base holds a non-double value.
				return (double)base.Value;
			}
			set
			{
				base.Value = value;
			}
		}

		/// <summary>
		/// Преобразует вещественное число в значение переменной с полной уверенностью.
		/// </summary>
		public static implicit operator VariableRealValue(double value)
		{
			// A plain double converts to a value with full confidence, so assigning 3.5 yields 3.5
			// at FullPrecisionFactor.
			return new VariableRealValue(value);
		}

		/// <summary>
		/// Создает экземпляр класса с указанными значением и коэффициентом уверенности.
		/// </summary>
		public VariableRealValue(double value, ConfidenceFactor confidenceFactor):
			base(GlobalThreadSafeContext<VariableTypeCollection, VariableTypeGlobalCollection>.CurrentContext["Real"], value, confidenceFactor)
		{
		}

		/// <summary>
		/// Создает экземпляр класса с указанным значением.
		/// Коэффициент уверенности устанавливается в полную уверенность.
		/// </summary>
		public VariableRealValue(double value):
			this(value, ConfidenceFactorGlobalContext.FullPrecisionFactor)
		{
		}
	}
}
