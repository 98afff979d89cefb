using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Ralsavel.ObjectModel;

namespace Raise.Hardware
{
  /// <summary>
  /// The registration half of the registry, with unregister tokens.
  /// </summary>
  public sealed partial class HardwareRegistry
  {
    /// <summary>
    /// Tries to register a type. Attempts to register a type associated with <see cref="RobotHardwareAttribute"/>.
    /// </summary>
    /// <param name="type">Type to register.</param>
    /// <param name="unregisterToken">Unregister token.</param>
    /// <returns>Registry item name.</returns>
    /// <exception cref="ArgumentNullException"><paramref name="type"/> is null.</exception>
    public RegistryKey? TryRegisterType(Type type, out object unregisterToken)
    {
      if (type == null)
        throw new ArgumentNullException("type");

      // Only an attribute declared directly on the type counts, because inheritance is off.
      // If several match, the first is used.
      RobotHardwareAttribute attribute = (RobotHardwareAttribute)type.
        GetCustomAttributes(typeof(RobotHardwareAttribute), false).FirstOrDefault();

      // A type without the attribute is not an error: it yields a null key and a null token.
      if (attribute == null)
      {
        unregisterToken = null;
        return null;
      }

      // A duplicate attribute key gets a numeric suffix, so registering two types with the
      // same key never collides.
      RegistryKey uniqueKey = GetUniqueKey(attribute.Key);
      // The item copies the info, so changes made to the attribute's info later do not reach
      // the registry.
      var item = new RobotHardwareRegistryItem(uniqueKey, type, attribute.GetInfo());

      RegisterItem(item, out unregisterToken);
      // The key that was actually registered is returned, which can differ from
      // attribute.Key.
      return uniqueKey;
    }

    /// <summary>
    /// Tries to register all exported types from the specified assembly.
    /// </summary>
    /// <param name="assembly">Assembly to examine.</param>
    /// <param name="unregisterTokens">Unregister tokens.</param>
    /// <returns>Array of registry item keys.</returns>
    /// <exception cref="ArgumentNullException">
    /// <paramref name="assembly"/> is null.
    /// </exception>
    public RegistryKey[] TryRegisterTypesInAssembly(Assembly assembly, out object[] unregisterTokens)
    {
      if (assembly == null)
        throw new ArgumentNullException("assembly");

      var tokenList = new List<object>();
      var registeredTypes = new List<RegistryKey>();

      object unregisterToken;

      // Only public types are examined. Types without the attribute are skipped silently.
      foreach (Type exportedType in assembly.GetExportedTypes())
      {
        RegistryKey? registeredType = TryRegisterType(exportedType, out unregisterToken);

        // Keys and tokens are added together, so the same index in both arrays refers to
        // the same registration.
        if (registeredType != null)
        {
          registeredTypes.Add(registeredType.Value);
          tokenList.Add(unregisterToken);
        }
      }

      // Both arrays are empty when no type in the assembly carries the attribute.
      unregisterTokens = tokenList.ToArray();
      return registeredTypes.ToArray();
    }
  }
}
