namespace Raise.Hardware
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Diagnostics.Contracts;
    using Ralsavel.ObjectModel;
    using Raise.Properties;

    /// <summary>
    /// Defines a type to perform the discovery of plugins for this framework.
    /// </summary>
    public static class HardwarePluginFinder
    {
        /* NOTE:
         * [pluginAction] is invoked for assemblies that registered new raise hardware types.
         */
        private sealed class PluginRegistration
        {
            /// <summary>
            /// This callback is optional; when it is null, registration still happens but no one is
            /// notified.
            /// </summary>
            public Action<Assembly> pluginAction;

            /// <summary>
            /// The file is loaded into the current AppDomain, and a loaded assembly cannot be
            /// unloaded again.
            /// </summary>
            public IEnumerable<RegistryKey> RegisterTypesInFile(string filename)
            {
                // LoadFrom uses the load-from context, so a second load of the same path returns
                // the assembly that is already loaded.
                Assembly assembly = Assembly.LoadFrom(filename);
                // TryRegisterTypesInAssembly returns an empty array when nothing is registered, so
                // the Length check below never meets null.
                RegistryKey[] keys = RaiseRegistry.Hardware.TryRegisterTypesInAssembly(assembly);
                // The callback runs only when at least one type was registered, so assemblies with
                // no hardware types are loaded without any notification.
                if (keys.Length > 0 && this.pluginAction != null)
                {
                    // The callback runs after registration, so it can already look up the new
                    // keys.
                    this.pluginAction(assembly);
                }

                // The keys are returned even when there is no callback, so the caller can still
                // see what was registered.
                return keys;
            }
        }
    }
}
