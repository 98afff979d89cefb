/*
 * Converts values between one measure and an invariant scale using a single positive factor; each
 * concrete measure is a singleton of its own type that supplies its names and a validity test.
 */
using Raise.ObjectModel;
using Ralsavel.ObjectModel;
using System.Diagnostics.Contracts;

namespace Raise.Measures
{
	internal abstract class DoubleRelativeToInvariantMeasure<T>
		: Singleton<T>, IMeasure<double>
		where T : DoubleRelativeToInvariantMeasure<T>
	{
		private readonly double factor;

		protected DoubleRelativeToInvariantMeasure(double factor)
		{
			Contract.Requires(factor > 0);
			this.factor = factor;
		}

		public double ToInvariant(double measureValue)
		{
			// With factor 1000, 2500 becomes 2.5.
			return measureValue / factor;
		}

		public double ToMeasure(double invariantValue)
		{
			double retVal = ValueIsValid(invariantValue) ? invariantValue * factor : 0;
			return retVal;
		}

		public abstract string Name { get; }
		public abstract string ShortName { get; }

		public abstract bool ValueIsValid(double measureValue);
	}
}
