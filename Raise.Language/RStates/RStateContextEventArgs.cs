/*
 * A change notification carrying the RState before and after an update, on top of the property
 * name from PropertyChangedEventArgs. All three constructor arguments must be non-null and the two
 * states must differ. The stored values are readonly, so an instance keeps describing that same
 * pair for its whole lifetime.
 */
namespace Raise.Language.RStates
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics.Contracts;

    public sealed class RStateContextEventArgs: PropertyChangedEventArgs
    {
        private readonly RState previousValue;
        private readonly RState value;

        public RStateContextEventArgs(RState previousValue, RState value, string propertyName):
            base(propertyName)
        {
            Contract.Requires<ArgumentNullException>(previousValue != null);
            Contract.Requires<ArgumentNullException>(value != null);
            Contract.Requires<ArgumentNullException>(propertyName != null);
            // RState declares no == operator, so this compares references: two distinct but equal
            // objects pass, while the same object passed twice throws ArgumentException.
            Contract.Requires<ArgumentException>(value != previousValue);

            this.previousValue = previousValue;
            this.value = value;
        }

        [ContractInvariantMethod]
        private void ObjectInvariant()
        {
            // Restates the constructor checks as lasting rules; the readonly fields cannot break
            // them later.
            Contract.Invariant(this.previousValue != null);
            Contract.Invariant(this.value != null);
            Contract.Invariant(this.previousValue != this.value);
        }
    }
}
