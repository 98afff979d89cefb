/*
 * Marks a hardware platform class with a registry key and a display name, checking both when the
 * attribute is constructed.
 */
using System;
using Ralsavel.ObjectModel;

namespace SelreNor.Raise.Hardware
{
    // Атрибут, применяемый к типам аппаратных платформ.
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class RobotHardwareAttribute : Attribute
    {
        // Ключ.
        private readonly RegistryKey key;
        // Информация об аппаратной платформе робота.
        private readonly RobotHardwareInfo info;

        // Конструктор.
        public RobotHardwareAttribute(string keyString, string name)
        {
            if (keyString == null)
                throw new ArgumentNullException("keyString");
            if (String.IsNullOrWhiteSpace(name))
                throw new ArgumentException("name");

            // The key string goes through an explicit conversion and Validate before being stored,
            // so a key that fails validation makes construction throw.
            var key = (RegistryKey)keyString;
            key.Validate();
            this.key = key;
            info = new RobotHardwareInfo(name);
        }

        // Ключ.
        public RegistryKey Key {
            get { return key; }
        }        

        // Наименование.
        public string Name {
            get { return info.Name; }
        }

        // Описание.
        public string Description {
            get { return info.Description; }
            // Description is written into the same info object that GetInfo returns, so a
            // description set here is seen through GetInfo.
            set {
                if (value == null)
                    throw new ArgumentNullException("Description");
                info.Description = value;
            }
        }

        internal RobotHardwareInfo GetInfo()
        {
            return info;
        }
    }
}
