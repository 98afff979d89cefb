/*
 * Class-level attribute that tags a hardware type with a RegistryKey and a RobotHardwareInfo
 * record, built from a key string, a name and a write-only description.
 */
namespace Raise.Hardware {
    using System;
    using System.Diagnostics.Contracts;
    using Ralsavel.ObjectModel;

    /// <summary>
    /// Applies only to classes, at most once per class, and is not inherited, so each derived
    /// hardware type needs its own attribute.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false, AllowMultiple = false)]
    public sealed class RobotHardwareAttribute : Attribute {
        private readonly RegistryKey key;
        private readonly RobotHardwareInfo info;

        /// <summary>
        /// keyString must be non-null (ArgumentNullException), though an empty string passes. name
        /// must contain a non-whitespace character (ArgumentException).
        /// </summary>
        public RobotHardwareAttribute(string keyString, string name) {
            Contract.Requires<ArgumentNullException>(keyString != null, "keyString != null");
            Contract.Requires<ArgumentException>(!string.IsNullOrWhiteSpace(name));
        }

        public RegistryKey Key {
            get {
                return key;
            }
        }

        public string Name { get { return null; } }

        /// <summary>
        /// Write-only. A null value fails the precondition with ArgumentNullException.
        /// </summary>
        public string Description {
            set { Contract.Requires<ArgumentNullException>(value != null, "value != null"); }
        }
    }

}
