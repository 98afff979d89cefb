namespace Ralsavel.Shell
{
	using System;
	using Ralsavel.Shell.GlobalContext;
	using Ralsavel.ObjectModel;

	/// <summary>
	/// Значение переменной типа TimeSpan с фактором уверенности.
	/// </summary>
	public sealed class VariableTimeSpanValue : VariableConfidenceValue
	{
		public TimeSpan Value
		{
			// The cast throws if the base holds a value of another type.
			get { return (TimeSpan)base.Value; }
			set { base.Value = value; }
		}

		public static implicit operator VariableTimeSpanValue(TimeSpan value)
		{
			return new VariableTimeSpanValue(value);
		}

		public VariableTimeSpanValue(TimeSpan value, ConfidenceFactor confidenceFactor) : base(GlobalThreadSafeContext<VariableTypeCollection, VariableTypeGlobalCollection>.CurrentContext["TimeSpan"], value, confidenceFactor)
		{
		}

		public VariableTimeSpanValue(TimeSpan value) : this(value, ConfidenceFactorGlobalContext.FullPrecisionFactor)
		{
		}
	}
}
