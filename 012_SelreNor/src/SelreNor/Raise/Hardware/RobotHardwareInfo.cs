using System;
using System.Linq;

namespace SelreNor.Raise.Hardware
{
    /// <summary>
    /// Contains a name and a description of a robot hardware .
    /// </summary>
    [Serializable]
    internal sealed class RobotHardwareInfo
    {
        private readonly string name;

        private string description;

        /// <summary>
        /// Initializes a new instance of the <see cref="RobotHardwareInfo"/> class.
        /// </summary>
        /// <param name="name">Robot hardware name.</param>
        public RobotHardwareInfo(string name)
        {
            this.name = name;
            // Description starts empty rather than null, so readers never see null from a freshly
            // built object.
            this.description = string.Empty;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RobotHardwareInfo"/> class.
        /// </summary>
        /// <param name="other">Another object to copy from.</param>
        public RobotHardwareInfo(RobotHardwareInfo other)
        {
            // Throws if other is null.
            name = other.name;
            description = other.description;
        }

        /// <summary>
        /// Gets the robot hardware name.
        /// </summary>
        public string Name
        {
            get { return name; }
        }

        /// <summary>
        /// Gets or sets the robot hardware description.
        /// </summary>
        public string Description
        {
            get { return description; }
            // The setter accepts any value, including null.
            set { description = value; }
        }
    }
}
