namespace Ralsavel.Shell
{
	using System;
	using Ralsavel.Shell.GlobalContext;
	using Ralsavel.ObjectModel;

	/// <summary>
	/// Значение переменной типа Boolean с фактором уверенности.
	/// </summary>
	public sealed class VariableBooleanValue : VariableConfidenceValue
	{
		public Boolean Value
		{
			// The cast throws if the base holds a value of another type.
			get { return (Boolean)base.Value; }
			set { base.Value = value; }
		}

		public static implicit operator VariableBooleanValue(Boolean value)
		{
			return new VariableBooleanValue(value);
		}

		public VariableBooleanValue(Boolean value, ConfidenceFactor confidenceFactor) : base(GlobalThreadSafeContext<VariableTypeCollection, VariableTypeGlobalCollection>.CurrentContext["Boolean"], value, confidenceFactor)
		{
		}

		public VariableBooleanValue(Boolean value) : this(value, ConfidenceFactorGlobalContext.FullPrecisionFactor)
		{
		}
	}
}
