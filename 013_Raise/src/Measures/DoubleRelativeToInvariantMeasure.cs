/*
 * Singleton base for measures that are a fixed multiple of their invariant unit. The factor is the
 * number of units in one invariant unit: dividing by it converts toward the invariant and
 * multiplying converts back.
 */
namespace Raise.Measures
{
    using Ralsavel.ObjectModel;
    using Raise.ObjectModel;
    using System.Diagnostics.Contracts;

    internal abstract class DoubleRelativeToInvariantMeasure<T> : Singleton<T>, IMeasure<double> where T : DoubleRelativeToInvariantMeasure<T>
    {
        private readonly double factor;
        
        public abstract string Name { get; }
        
        public abstract string ShortName { get; }

        public abstract bool ValueIsValid(double measureValue);

        protected DoubleRelativeToInvariantMeasure(double factor)
        {
            Contract.Requires(factor > 0);

            // Must be positive, since ToInvariant divides by it.
            this.factor = factor;
        }
        

        public double ToInvariant(double measureValue)
        {
            // With factor 100, 250 becomes 2.5.
            double result = measureValue / this.factor;
            return result;
        }

        public double ToMeasure(double invariantValue)
        {
            // With factor 100, 2.5 becomes 250.
            var result = invariantValue * this.factor;
            return result;
        }
    }
}
