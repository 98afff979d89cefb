/*
 * Read-only contract for eleven robot hardware settings: a COM port number, two distances, a wheel
 * balance factor, two turn tacho counts, a signed power level and four times. Every property is
 * written as an XML element and carries either a Labeled or an IntensityBased attribute with a
 * string argument. Equality between any two implementations is part of the contract through
 * IEquatable. Code Contracts pairs the interface with IRobotHardwareOptionsContract.
 */
namespace Raise.Hardware {
    using System;
    using System.Diagnostics.Contracts;
    using System.Xml.Serialization;
    using Raise.Measures;

    #region Interface

    /// <summary>
    /// ContractClass here and ContractClassFor on the contract class must name each other for Code
    /// Contracts to pair them. XmlInclude declares RobotHardwareOptions as a known concrete type
    /// for XML serialization.
    /// </summary>
    [ContractClass(typeof(IRobotHardwareOptionsContract))]
    [XmlInclude(typeof(RobotHardwareOptions))]
    public interface IRobotHardwareOptions : IEquatable<IRobotHardwareOptions> {

        [XmlElement]
        [Labeled("Com")]
        byte ComPort { get; }

        [XmlElement]
        [Labeled("Obstacle")]
        Distance ObstacleDistance { get; }

        [XmlElement]
        [Labeled("Run")]
        Distance WheelRunDistance { get; }

        [XmlElement]
        [Labeled("Rotation")]
        float WheelBalance { get; }

        /// <summary>
        /// The tacho and power settings use IntensityBased with IntensityType.Low instead of
        /// Labeled. The Left and Right arguments repeat the labels on LeftTurnTime and
        /// RightTurnTime.
        /// </summary>
        [XmlElement]
        [IntensityBased("Left", IntensityType.Low)]
        ushort LeftTurnTacho { get; }

        [XmlElement]
        [IntensityBased("Right", IntensityType.Low)]
        ushort RightTurnTacho { get; }

        [XmlElement]
        [IntensityBased("Supposed", IntensityType.Low)]
        sbyte SupposedPower { get; }

        [XmlElement]
        [Labeled("Obstacle")]
        Time ObstacleDetectionTime { get; }

        [XmlElement]
        [Labeled("Run")]
        Time WheelRunTime { get; }

        [XmlElement]
        [Labeled("Left")]
        Time LeftTurnTime { get; }

        [XmlElement]
        [Labeled("Right")]
        Time RightTurnTime { get; }

    }

    #endregion

    #region Contract

    #pragma warning disable 1591
    [ContractClassFor(typeof(IRobotHardwareOptions))]
    abstract partial class IRobotHardwareOptionsContract : IRobotHardwareOptions {
    #pragma warning restore 1591

        public abstract bool Equals(IRobotHardwareOptions other);

        /// <summary>
        /// Private constructor, so this abstract contract holder cannot be instantiated or
        /// subclassed from outside the class.
        /// </summary>
        private IRobotHardwareOptionsContract() {
        }
    }

    #endregion

}
