namespace Ralsavel.Shell
{
	using System;
	using Ralsavel.Shell.GlobalContext;
	using Ralsavel.ObjectModel;

	/// <summary>
	/// Предназначен для обеспечения упрощенной работы со значениями переменных, представленными в числовом типе данных decimal.
	/// </summary>
	public class VariableDecimalValue : VariableConfidenceValue
	{
		// Реализованны делегаты, которые позволяют более предметным образом работать с объектом значения
		// переменной, представленного через тип decimal. Через реализованный делегат не производится контроль
		// типа, и при установке значения, или его извлечения может возникнуть ошибка при работе с ним. Для
		// предотвращения этого необходимо использовать шаблон защиты и проверять тип, или успешно обработать
		// возможную ошибку.

		/// <summary>
		/// Значение decimal значения переменной.
		/// </summary>
		public Decimal Value
		{
			// The cast fails if the underlying value is not a decimal, for example after being set
			// through the base type.
			get { return (Decimal)base.Value; }
			set { base.Value = value; }
		}

		/// <summary>
		/// Выполняет неявное преобразование значений переменных в объекты decimal значения переменных и возврат результата в вызывающий код.
		/// </summary>
		public static implicit operator VariableDecimalValue(Decimal value)
		{
			return new VariableDecimalValue(value);
		}

		/// <summary>
		/// Создает объект decimal значения переменной по указанным всем параметрам.
		/// </summary>
		public VariableDecimalValue(Decimal value, ConfidenceFactor confidenceFactor) : base(GlobalThreadSafeContext<VariableTypeCollection, VariableTypeGlobalCollection>.CurrentContext["Decimal"], value, confidenceFactor)
		{
			
		}

		/// <summary>
		/// Создает объект decimal значения переменной с фактором уверенности ConfidenceFactorGlobalContext.FullPrecisionFactor.
		/// </summary>
		public VariableDecimalValue(Decimal value) : this(value, ConfidenceFactorGlobalContext.FullPrecisionFactor)
		{
			
		}
	}
}
