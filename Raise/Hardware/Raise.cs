/*
 * Declares Code Contracts contract classes: each member states preconditions with
 * Contract.Requires and postconditions with Contract.Ensures, and the ContractClassFor attribute
 * ties these conditions to the interface or abstract class being described. The bodies are never
 * meant to run, so each getter or method ends by throwing NotSupportedException, and members with
 * nothing to add stay abstract. The robot hardware option getters check their results with the
 * predicates in RobotHardwareOptionsRules. The measure contracts tie valid values to each
 * measure's own ValueIsValid. The file ends by declaring an assembly-only attribute in the
 * System.Diagnostics.Contracts namespace. The CONTRACTS_FULL symbol is defined first because the
 * Contract methods are conditional on it; without it the compiler drops every Requires and Ensures
 * call in this file.
 */
#define CONTRACTS_FULL

namespace Raise.Hardware
{
    using global::System;
    using global::System.Diagnostics.Contracts;
    using global::Raise.Measures;

    [ContractClassFor(typeof(IRobotHardwareOptions))]
    abstract class IRobotHardwareOptionsContract : IRobotHardwareOptions
    {
        public abstract bool Equals(IRobotHardwareOptions other);

        /// <summary>
        /// The private constructor keeps the class from being instantiated or derived from outside
        /// itself, because it exists only to carry conditions.
        /// </summary>
        private IRobotHardwareOptionsContract()
        {
        }

        public byte ComPort
        {
            get
            {
                // Any implementation must return a port number that ComPortIsValid accepts, and
                // callers may rely on that without checking it again.
                Contract.Ensures(
                    Raise.Hardware.Rules.RobotHardwareOptionsRules.ComPortIsValid(
                        Contract.Result<byte>()));

                // The throw only gives the getter a way to end; a contract class body is not
                // called for a result.
                throw new NotSupportedException();
            }
        }

        public Distance ObstacleDistance
        {
            get
            {
                Contract.Ensures(Raise.Hardware.Rules.RobotHardwareOptionsRules.DistanceIsValid(
                    Contract.Result<Distance>()));

                throw new NotSupportedException();
            }
        }

        public Distance WheelRunDistance
        {
            get
            {
                Contract.Ensures(Raise.Hardware.Rules.RobotHardwareOptionsRules.DistanceIsValid(
                    Contract.Result<Distance>()));

                throw new NotSupportedException();

            }
        }

        public float WheelBalance
        {
            get
            {
                // The balance is a float, so its allowed range comes entirely from BalanceIsValid
                // rather than from its type.
                Contract.Ensures(Raise.Hardware.Rules.RobotHardwareOptionsRules.BalanceIsValid(
                    Contract.Result<float>()));

                throw new NotSupportedException();

            }
        }

        public ushort LeftTurnTacho
        {
            get
            {
                // The turn tachos are ushort, so they can never be negative; TachoIsValid can only
                // narrow that range further.
                Contract.Ensures(Raise.Hardware.Rules.RobotHardwareOptionsRules.TachoIsValid(
                    Contract.Result<ushort>()));

                throw new NotSupportedException();

            }
        }

        public ushort RightTurnTacho
        {
            get
            {
                Contract.Ensures(Raise.Hardware.Rules.RobotHardwareOptionsRules.TachoIsValid(
                    Contract.Result<ushort>()));

                throw new NotSupportedException();

            }
        }

        public sbyte SupposedPower
        {
            get
            {
                // SupposedPower is an sbyte, which caps it at -128 to 127 before PowerIsValid
                // narrows it further.
                Contract.Ensures(Raise.Hardware.Rules.RobotHardwareOptionsRules.PowerIsValid(
                    Contract.Result<sbyte>()));

                throw new NotSupportedException();

            }
        }

        public Time ObstacleDetectionTime
        {
            get
            {
                Contract.Ensures(Raise.Hardware.Rules.RobotHardwareOptionsRules.TimeIsValid(
                    Contract.Result<Time>()));

                throw new NotSupportedException();

            }
        }

        public Time WheelRunTime
        {
            get
            {
                Contract.Ensures(Raise.Hardware.Rules.RobotHardwareOptionsRules.TimeIsValid(
                    Contract.Result<Time>()));

                throw new NotSupportedException();

            }
        }

        public Time LeftTurnTime
        {
            get
            {
                Contract.Ensures(Raise.Hardware.Rules.RobotHardwareOptionsRules.TimeIsValid(
                    Contract.Result<Time>()));

                throw new NotSupportedException();

            }
        }

        public Time RightTurnTime
        {
            get
            {
                Contract.Ensures(Raise.Hardware.Rules.RobotHardwareOptionsRules.TimeIsValid(
                    Contract.Result<Time>()));

                throw new NotSupportedException();

            }
        }
    }
}

namespace Raise.Measures
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Diagnostics.CodeAnalysis;
    using global::System.Diagnostics.Contracts;
    using global::System.Globalization;
    
    using global::Raise.ObjectModel;

    [ContractClassFor(typeof(IAngleMeasure))]
    abstract class IAngleMeasureContract : IAngleMeasure
    {
        public abstract string Name
        {
            get;
        }

        public abstract string ShortName
        {
            get;
        }

        public double GetNormalized(double measureValue)
        {
            // The input must already be a valid measure value, and the normalized result must also
            // be valid for the same measure, so repeated normalization stays in range.
            Contract.Requires(ValueIsValid(measureValue));
            Contract.Ensures(ValueIsValid(Contract.Result<double>()));

            throw new NotSupportedException();
        }

        /// <summary>
        /// ValueIsValid has no conditions of its own because the other members' contracts use it as
        /// their predicate.
        /// </summary>
        public abstract bool ValueIsValid(double measureValue);

        public abstract double ToInvariant(double measureValue);

        public abstract double ToMeasure(double invariantValue);
    }

    /// <summary>
    /// The generic provider is closed with IMeasure&lt;double&gt; and with this contract class as
    /// its second type argument, so the contract class can derive from the provider it describes.
    /// </summary>
    [ContractClassFor(typeof(PositiveDoubleMeasureProvider<IMeasure<double>, 
        PositiveDoubleMeasureProviderContract>))]
    abstract class PositiveDoubleMeasureProviderContract :
        PositiveDoubleMeasureProvider<IMeasure<double>, PositiveDoubleMeasureProviderContract>
    {
        private PositiveDoubleMeasureProviderContract()
        {
        }

        protected override IMeasure<double> DefaultMeasure
        {
            get
            {
                // Both the default and the invariant measure must be non-null, so provider code
                // can use them without null checks.
                Contract.Ensures(Contract.Result<IMeasure<double>>() != null);

                throw new NotSupportedException();
            }
        }

        protected override IMeasure<double> InvariantMeasure
        {
            get
            {
                Contract.Ensures(Contract.Result<IMeasure<double>>() != null);

                throw new NotSupportedException();
            }
        }

        protected override double EpsilonInvariantValue
        {
            get
            {
                // The epsilon must be strictly greater than zero, so a zero or negative tolerance
                // breaks the contract.
                Contract.Ensures(Contract.Result<double>() > 0);

                throw new NotSupportedException();
            }
        }

        protected override string GetString(
            DoubleMeasureValue<IMeasure<double>> value,
            string format,
            IFormatProvider formatProvider)
        {
            // Formatting is only defined for values that IsDefault reports as not default, and it
            // must always produce a non-null string.
            Contract.Requires(!value.IsDefault());
            Contract.Ensures(Contract.Result<string>() != null);

            throw new NotSupportedException();
        }
    }
}

namespace Raise.ObjectModel
{
    using global::System;
    using global::System.Diagnostics.Contracts;

    [ContractClassFor(typeof(IMeasure<int>))]
    abstract class IMeasureContract : IMeasure<int>
    {
        private IMeasureContract()
        {
        }

        public string Name
        {
            get
            {
                Contract.Ensures(Contract.Result<string>() != null);

                throw new NotSupportedException();
            }
        }

        public string ShortName
        {
            get
            {
                Contract.Ensures(Contract.Result<string>() != null);

                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// This member states no condition because ToInvariant, ToMeasure and Get use it as their
        /// validity predicate.
        /// </summary>
        public bool ValueIsValid(int measureValue)
        {
            throw new NotSupportedException();
        }

        public int ToInvariant(int measureValue)
        {
            // Only values valid for this measure may be converted to the invariant form; the
            // invariant input of ToMeasure has no such precondition.
            Contract.Requires(ValueIsValid(measureValue));

            throw new NotSupportedException();
        }

        public int ToMeasure(int invariantValue)
        {
            // Converting back from invariant form must give a value that this measure's
            // ValueIsValid accepts.
            Contract.Ensures(ValueIsValid(Contract.Result<int>()));

            throw new NotSupportedException();
        }
    }

    [ContractClassFor(typeof(IMeasureValue<IMeasure<int>, int, IMeasureValueContract>))]
    abstract class IMeasureValueContract :
        IMeasureValue<IMeasure<int>, int, IMeasureValueContract>
    {
        public abstract bool IsUnknown
        {
            get;
        }

        private IMeasureValueContract()
        {
        }

        public int Get(IMeasure<int> measure)
        {
            Contract.Requires(measure != null);
            // The returned value must be valid for the measure that was passed in, so the same
            // value read through another measure is checked against that measure's own rule.
            Contract.Ensures(measure.ValueIsValid(Contract.Result<int>()));

            throw new NotSupportedException();
        }

        public abstract bool Equals(IMeasureValueContract other);

        public abstract int CompareTo(IMeasureValueContract other);

        public abstract int CompareTo(object obj);

        /// <summary>
        /// Both single-argument ToString overloads guarantee a non-null string; the two-argument
        /// overload is left abstract with no condition.
        /// </summary>
        public string ToString(string format)
        {
            Contract.Ensures(Contract.Result<string>() != null);

            throw new NotSupportedException();
        }

        public string ToString(IFormatProvider formatProvider)
        {
            Contract.Ensures(Contract.Result<string>() != null);

            throw new NotSupportedException();
        }

        public abstract string ToString(string format, IFormatProvider formatProvider);
    }
}

namespace System.Diagnostics.Contracts
{
    using global::System;

    /// <summary>
    /// AttributeUsage limits this attribute to assemblies, and it carries no data beyond its
    /// parameterless constructor.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    sealed class ContractDeclarativeAssemblyAttribute : Attribute
    {
        public ContractDeclarativeAssemblyAttribute() { }
    }
}
