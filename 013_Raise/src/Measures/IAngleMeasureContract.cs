/*
 * Declares the contract class for IAngleMeasure; every member is abstract, so it adds no
 * conditions of its own.
 */
namespace Raise.Measures
{
    using System.Diagnostics.Contracts;

    [ContractClassFor(typeof(IAngleMeasure))]
    internal abstract class IAngleMeasureContract : IAngleMeasure
    {
        public abstract string Name { get; }

        public abstract string ShortName { get; }

        public abstract bool ValueIsValid(double measureValue);

        public abstract double ToInvariant(double measureValue);

        public abstract double ToMeasure(double invariantValue);
    }
}
