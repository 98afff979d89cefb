using System;

namespace Raise.Hardware
{
    /// <summary>
    /// Directions of rotation.
    /// </summary>
    [Serializable]
    public enum RotationDirection
    {
        /// <summary>Direction of clock hand (turn to the right).</summary>
        Right,

        /// <summary>Direction opposite of clock hand (turn to the left).</summary>
        Left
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
