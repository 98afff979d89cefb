/*
 * An immutable RState holding either no counter value or a value from 1 to 9. Instances come only
 * from inside the class, through a parameterless constructor and one taking a number. A static
 * none instance and a read-only collection of value instances are kept in static fields. Because
 * value and hasValue are readonly, GetNext and GetPrevious return CounterValue instances rather
 * than altering the current one.
 */
namespace Raise.Language.RStates
{
    using System.Collections.ObjectModel;
    using System.Diagnostics.Contracts;

    public sealed class CounterValue: RState, System.IEquatable<CounterValue>
    {
        /// <summary>
        /// 0 marks the absence of a value and lies outside the 1 to 9 range, so it cannot be
        /// confused with a real count.
        /// </summary>
        public const int NoneValue = 0;
        public const int MinValue = 1;
        public const int MaxValue = 9;

        private readonly int value;
        private readonly bool hasValue;
        private static readonly CounterValue noneState;
        private static readonly ReadOnlyCollection<CounterValue> valueStates;

        /// <summary>
        /// Leaves value at the int default of 0, which equals NoneValue and so satisfies the
        /// invariant.
        /// </summary>
        private CounterValue()
        { }

        private CounterValue(int value)
        {
            // A value-bearing instance needs 1 to 9; 0 is reserved for the parameterless
            // constructor.
            Contract.Requires(CounterValue.MinValue <= value && value <= CounterValue.MaxValue);
        }

        [ContractInvariantMethod]
        private void ObjectInvariant()
        {
            // Allowed values are exactly 0, or 1 through 9: 5 passes, while -1 or 10 fail.
            Contract.Invariant(
                this.value == CounterValue.NoneValue 
                || CounterValue.MinValue <= this.value && this.value <= CounterValue.MaxValue);
            
        }

        static CounterValue()
        { }

        public bool HasValue
        {
            get { return default(bool); }
        }

        public CounterValue GetNext()
        {
            return default(CounterValue);
        }

        public CounterValue GetPrevious()
        {
            return default(CounterValue);
        }

        public override bool Equals(object obj)
        {
            return default(bool);
        }

        /// <summary>
        /// Overridden together with Equals so that equal values hash alike, which Dictionary and
        /// HashSet depend on.
        /// </summary>
        public override int GetHashCode()
        {
            return default(int);
        }

        protected override bool isDefault
        {
            get { return default(bool); }
        }

        protected override bool equals(RState other)
        {
            return default(bool);
        }

        [Pure]
        public bool Equals(CounterValue other)
        {
            return default(bool);
        }
    }
}
