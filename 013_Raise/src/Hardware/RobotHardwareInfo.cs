/*
 * Serializable internal record of a hardware name and description, with a validating constructor
 * and a copy constructor.
 */
namespace Raise.Hardware {
    using System;
    using System.Diagnostics.Contracts;

    [Serializable]
    internal sealed class RobotHardwareInfo {
        private readonly string name;
        /// <summary>
        /// Starts as String.Empty rather than null, and the setter's precondition rejects null
        /// values.
        /// </summary>
        private string description = String.Empty;

        /// <summary>
        /// Name must be non-null and not whitespace only, so both "" and "  " fail.
        /// </summary>
        public RobotHardwareInfo(string name) {
            Contract.Requires(!String.IsNullOrWhiteSpace(name), "!string.IsNullOrWhiteSpace(name)");
        }

        public RobotHardwareInfo(RobotHardwareInfo other) {
            Contract.Requires(other != null, "other != null");
        }

        public string Name { get { return name; } }

        public string Description {
            set {
                Contract.Requires(value != null, "value != null");
            }
        }
    }

}
