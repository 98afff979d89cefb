using System;
using System.Diagnostics.Contracts;
using Ralsavel.ObjectModel;
using Raise.Properties;

namespace Raise.Hardware
{
    /// <summary>
    /// Represents a way of registering class derived from <see cref="RobotHardware"/> in <see cref="RegistryKey"/>s cell <see cref="RaiseRegistry.RobotHardwareRegistry"/>.
    /// This class cannot be inherited.
    /// </summary>
    /// <remarks>
    /// This attribute defines a way to registrate a type in <see cref="RaiseRegistry.RobotHardwareRegistry"/> with specified <see cref="RegistryKey"/> just when an assembly was loaded into the current domain using <see cref="HardwarePluginFinder.RegisterPlugins(string,System.Action{System.Reflection.Assembly})"/> function.
    /// </remarks>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class RobotHardwareAttribute : Attribute
    {
        /// <summary>
        /// Cached <see cref="RegistryKey"/> for registration of hardware.
        /// </summary>
        private readonly RegistryKey key;
        /// <summary>
        /// Cached <see cref="RobotHardwareInfo"/> for registration of hardware.
        /// </summary>
        private readonly RobotHardwareInfo info;

        /// <summary>
        /// Initializes a new instance of the <see cref="RobotHardwareAttribute"/> class.
        /// </summary>
        /// <param name="keyString">String, that is represents a <see cref="RegistryKey"/>.</param>
        /// <param name="name">Name of robot hardware that is using in presentation.</param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="keyString"/> is <c>null</c>.
        /// </exception>
        /// <exception cref="ArgumentException">
        /// Specified <paramref name="name"/> is <c>null</c>, empty or System.String.Empty or consists only of white-space characters.
        /// </exception>
        /// <exception cref="FormatException">
        /// Specified <paramref name="keyString"/> is not a <see cref="RegistryKey"/> string. <paramref name="keyString"/> must consists only of hex-digits and have length 0 or 10 together with non-numeric characters.
        /// </exception>
        /// <exception cref="OverflowException">
        /// Specified <paramref name="keyString"/> is not a <see cref="RegistryKey"/> string. <paramref name="keyString"/> represents an pair of Int32, that is less than <see cref="RegistryKey.Leaf"/> <see cref="RegistryKey.Manufacturer"/> or greater than <see cref="RegistryKey.MaxValue"/> of respective <see cref="RegistryKey.Leaf"/> registry.
        /// </exception>
        public RobotHardwareAttribute(string keyString, string name)
        {
            // keyString is checked before name, so when both are invalid the ArgumentNullException
            // for keyString is thrown.
            if (keyString == null)
                throw new ArgumentNullException("keyString");

            if (string.IsNullOrWhiteSpace(name))
                throw new ArgumentException("name");

            // The explicit conversion can throw FormatException or OverflowException. As this is
            // an attribute constructor, such exceptions surface when the attribute is read through
            // reflection, not when the code is compiled.
            RegistryKey tempKey = (RegistryKey)keyString;
            // Validated before assignment, so key only ever holds a value that passed Validate.
            tempKey.Validate();
            key = tempKey;
            // info holds both Name and Description. Name is fixed here, while Description may
            // change later through the setter.
            info = new RobotHardwareInfo(name);
        }

        /// <summary>
        /// Gets registry key.
        /// </summary>
        /// <value>
        /// <see cref="RegistryKey"/>.
        /// </value>
        public RegistryKey Key
        {
            get { return key; }
        }

        /// <summary>
        /// Gets name.
        /// </summary>
        /// <value>
        /// Name.
        /// </value>
        public string Name
        {
            get { return info.Name; }
        }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>
        /// Description.
        /// </value>
        /// <exception cref="ArgumentNullException">
        /// Specified value to set is <c>null</c>.
        /// </exception>
        public string Description
        {
            get
            {
                string result = info.Description;
                // The description handed out must never be null; the setter below rejects null to
                // keep this true.
                Contract.Ensures(result != null);
                return result;
            }
            set
            {
                if (value == null)
                    throw new ArgumentNullException("Description");

                // Writes into the shared info object, so a RobotHardwareInfo already obtained from
                // GetInfo sees the new description.
                info.Description = value;
            }
        }

        /// <summary>
        /// Gets the information.
        /// </summary>
        internal RobotHardwareInfo GetInfo()
        {
            // Returns the cached instance itself, not a copy, so callers and this attribute share
            // one object.
            var result = info;
            Contract.Ensures(result != null);
            return result;
        }
    }
}
