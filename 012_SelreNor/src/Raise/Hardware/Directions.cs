using System;

namespace Raise.Hardware
{
    /// <summary>
    /// Directions of rotation.
    /// </summary>
    [Serializable]
    public enum RotationDirection
    {
        /// <summary>Direction of clock hand.</summary>
        Clockwise,

        /// <summary>Direction opposite of clock hand.</summary>
        CounterClockwise
    }

    /// <summary>
    /// Directions of movement.
    /// </summary>
    [Serializable]
    public enum MovementDirection
    {
        /// <summary>Forward direction.</summary>
        Forward,

        /// <summary>Back direction.</summary>
        Backward
    }
}
