/*
 * Keeps a registry of hardware types under unique keys, each item holding its type and a private
 * copy of its descriptive info. Registration helpers delegate to overloads that also output the
 * created items, which these versions discard. Items later build instances of their type through
 * its public parameterless constructor.
 */
using System;
using System.Diagnostics.Contracts;
using System.Reflection;
using Ralsavel.ObjectModel;
using JetBrains.Annotations;
using PureAttribute = System.Diagnostics.Contracts.PureAttribute;

namespace Raise.Hardware
{
  [PublicAPI]
  public sealed class RobotHardwareRegistryItem : ObjectRegistryItem
  {
    private readonly Type registerHardwareType;
    private readonly RobotHardwareInfo info;

    internal RobotHardwareRegistryItem(
      [NotNull] RegistryKey key, [NotNull] Type registerHardwareType, [NotNull] RobotHardwareInfo info)
      : base(key)
    {
      if (registerHardwareType == null) throw new ArgumentNullException("registerHardwareType");
      if (info == null) throw new ArgumentNullException("info");
      Contract.EndContractBlock();
      this.registerHardwareType = registerHardwareType;
      // Stores a copy, so later changes to the caller's info object do not alter this item's Name
      // or Description.
      this.info = new RobotHardwareInfo(info);
    }

    [NotNull]
    public string Name { get { return info.Name; } }

    [NotNull]
    public string Description { get { return info.Description; } }

    [NotNull]
    public T CreateInstance<T>()
    {
      Contract.Ensures(Contract.Result<T>() != null);
      // Needs a public parameterless constructor on the registered type, and the cast throws if
      // that type is not assignable to T.
      return (T)registerHardwareType.GetConstructor(Type.EmptyTypes).Invoke(null);
    }
  }

  [PublicAPI]
  public sealed partial class HardwareRegistry : ObjectRegistry<RobotHardwareRegistryItem>
  {
    internal HardwareRegistry()
    {
    }

    /// <summary>
    /// Only reads the registry: e.g. with "Motor" and "Motor 2" taken, "Motor" yields "Motor 3"; an
    /// unused key comes back unchanged.
    /// </summary>
    [Pure]
    public RegistryKey GetUniqueKey(RegistryKey key)
    {
      var result = key;
      var i = 2;
      while (ContainsKey(result))
      {
        result = string.Format("{0} {1}", key, i);
        ++i;
      }
      return result;
    }

    public RegistryKey? TryRegisterType([NotNull] Type type)
    {
      if (type == null) throw new ArgumentNullException("type");
      Contract.EndContractBlock();
      object item;
      // The created item is discarded; the nullable key is whatever the two-argument overload
      // returns.
      return TryRegisterType(type, out item);
    }

    [NotNull]
    public RegistryKey[] TryRegisterTypesInAssembly([NotNull] Assembly assembly)
    {
      Contract.Requires(assembly != null);
      Contract.Ensures(Contract.Result<RegistryKey[]>() != null);
      object[] items;
      // The contract promises a non-null array, even when no type in the assembly gets registered.
      return TryRegisterTypesInAssembly(assembly, out items);
    }
  }
}
