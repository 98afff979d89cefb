namespace Raise.Hardware
{
    using System;

    /// <summary>
    /// Enables you to specify a direction to define rotations in.
    /// </summary>
    [Serializable]
    public enum RotationDirection : int
    {
        /// <summary>
        /// Specifies the rotation to be in regular direction and with acceleration.
        /// </summary>
        Clockwise,

        /// <summary>
        /// Specifies the opposite direction of regular ones.
        /// </summary>
        CounterClockwise
    }
}
