namespace Raise.Hardware
{
    using System;

    /// <summary>
    /// Enables you to specify a direction to define movements in.
    /// </summary>
    [Serializable]
    public enum MovementDirection : int
    {
        /// <summary>
        /// Specifies the body motions' order.
        /// </summary>
        Forward,

        /// <summary>
        /// Specifies the reverse direction of body motions' order.
        /// </summary>
        Backward
    }
}
