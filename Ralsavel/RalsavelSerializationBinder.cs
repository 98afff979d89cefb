using System;
using System.Runtime.Serialization;

namespace Ralsavel
{
    /// <summary>
    /// Binder for a BinaryFormatter that reads saved data. It binds only types of Ralsavel and of
    /// the assemblies built on it (which reference it), and the plain framework types such data
    /// holds: primitives, strings, arrays and the generic lists, dictionaries and comparers listed
    /// below, all with allowed type arguments. Any other type throws SerializationException.
    /// </summary>
    public sealed class RalsavelSerializationBinder : SerializationBinder
    {
        private static readonly string[] frameworkGenericTypes =
        {
            "System.Collections.Generic.List`1",
            "System.Collections.Generic.Dictionary`2",
            "System.Collections.Generic.KeyValuePair`2",
            "System.Collections.Generic.GenericEqualityComparer`1",
            "System.Collections.Generic.ObjectEqualityComparer`1",
            "System.Collections.ObjectModel.ReadOnlyCollection`1",
        };

        public override Type BindToType(string assemblyName, string typeName)
        {
            Type type = Type.GetType(typeName + ", " + assemblyName, false);
            if (type == null || !isAllowed(type))
                throw new SerializationException("Type " + typeName + ", " + assemblyName + " is not allowed here.");
            return type;
        }

        private static bool isAllowed(Type type)
        {
            if (type.IsArray)
                return isAllowed(type.GetElementType());
            if (type.IsGenericType)
                return isAllowedDefinition(type.GetGenericTypeDefinition()) && Array.TrueForAll(type.GetGenericArguments(), isAllowed);
            return type.IsPrimitive || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime) || type == typeof(TimeSpan) || isProjectAssembly(type);
        }

        private static bool isAllowedDefinition(Type definition)
        {
            return isProjectAssembly(definition) || (definition.Assembly == typeof(object).Assembly && Array.IndexOf(frameworkGenericTypes, definition.FullName) >= 0);
        }

        private static bool isProjectAssembly(Type type)
        {
            string ralsavel = typeof(RalsavelSerializationBinder).Assembly.GetName().Name;
            return type.Assembly == typeof(RalsavelSerializationBinder).Assembly || Array.Exists(type.Assembly.GetReferencedAssemblies(), name => name.Name == ralsavel);
        }
    }
}
