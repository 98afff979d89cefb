namespace Ralsavel.Shell
{
	using System;
	using Ralsavel.Shell.GlobalContext;
	using Ralsavel.ObjectModel;

	/// <summary>
	/// Значение переменной типа Integer с фактором уверенности.
	/// </summary>
	public sealed class VariableIntegerValue : VariableConfidenceValue
	{
		public Int64 Value
		{
			// The cast throws if the base holds a value of another type.
			get { return (Int64)base.Value; }
			set { base.Value = value; }
		}

		public static implicit operator VariableIntegerValue(Int64 value)
		{
			return new VariableIntegerValue(value);
		}

		public VariableIntegerValue(Int64 value, ConfidenceFactor confidenceFactor) : base(GlobalThreadSafeContext<VariableTypeCollection, VariableTypeGlobalCollection>.CurrentContext["Integer"], value, confidenceFactor)
		{
		}

		public VariableIntegerValue(Int64 value) : this(value, ConfidenceFactorGlobalContext.FullPrecisionFactor)
		{
		}
	}
}
