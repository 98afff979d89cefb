/*
 * Declares the attribute that tags a class with a model name and a class name, with settable
 * NameProperty and Type, and static helpers that find it by reflection. GetFromType reads the
 * attribute including inherited ones, IsDefined builds on GetFromType, and NameIsValid exposes the
 * private identifier check.
 */
using System;
using System.Reflection;

using System.Diagnostics.Contracts;

namespace Ralsavel.Core.Models
{
    /// <summary>
    /// Only one attribute per class is allowed, and Inherited = true lets GetFromType find it on
    /// derived classes through its inherit flag.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true, AllowMultiple = false)]
    public sealed class ModelClassAttribute : Attribute
    {
        private readonly string modelName;
        private readonly string className;
        private string nameProperty;
        private ModelClassType type;

        /// <summary>
        /// A valid name is an identifier: a letter or underscore, then letters, digits or underscores.
        /// </summary>
        private static bool isNameValid(string name)
        {
            // Null or empty is rejected first, which also keeps name[0] from throwing. For
            // example, "_a1" passes, while "1a" fails on its first character.
            if (string.IsNullOrEmpty(name) || !(char.IsLetter(name[0]) || name[0] == '_'))
            {
                return false;
            }
            foreach (char c in name)
            {
                if (!(char.IsLetterOrDigit(c) || c == '_'))
                {
                    return false;
                }
            }
            return true;
        }

        public string ModelName { get { return modelName; } }
        public string ClassName { get { return className; } }
        /// <summary>
        /// The value is stored without any check, so NameProperty holds whatever the attribute
        /// usage supplies.
        /// </summary>
        public string NameProperty
        {
            get { return nameProperty; }
            set
            {
                nameProperty = value;
            }
        }
        public ModelClassType Type
        {
            get { return type; }
            set { type = value; }
        }

        /// <summary>
        /// The model and class names are stored as given, with no check against NameIsValid.
        /// </summary>
        public ModelClassAttribute(string modelName, string className)
        {
            this.modelName = modelName;
            this.className = className;
        }

        public static ModelClassAttribute GetFromType(Type type)
        {
            Contract.Requires<ArgumentNullException>(type != null);

            // Passing true searches base classes too, so a class without its own attribute gets
            // its nearest ancestor's; null means none was found.
            return (ModelClassAttribute)Attribute.GetCustomAttribute(type, typeof(ModelClassAttribute), true);
        }

        /// <summary>
        /// Looks up the attribute on the type itself, or on the member's ReflectedType for any other
        /// member; a null member throws ArgumentNullException.
        /// </summary>
        public static bool IsDefined(MemberInfo modelClassInfo)
        {
            Contract.Requires<ArgumentNullException>(modelClassInfo != null);

            return GetFromType(modelClassInfo as Type ?? modelClassInfo.ReflectedType) != null;
        }

        [Pure]
        public static bool NameIsValid(string name)
        {
            return isNameValid(name);
        }
    }
}
