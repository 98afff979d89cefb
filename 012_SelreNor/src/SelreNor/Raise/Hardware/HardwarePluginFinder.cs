/*
 * Finds plugin assembly files next to the executing assembly and registers the hardware types they
 * contain in RaiseRegistry.Hardware. The pattern overload checks its argument, lists matching file
 * names with EnumeratePlugins and hands them to the sequence overload. That overload loads each
 * file, gathers all keys into one array and calls the optional callback only for assemblies that
 * yielded keys.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Collections.Generic;
using Ralsavel.ObjectModel;
using SelreNor.Raise.Properties;

namespace SelreNor.Raise.Hardware
{
    public static class HardwarePluginFinder
    {
        // Метод поиска плагинов пространства имен
        // SelreNor.Raise.Hardware.
        public static IEnumerable<string> EnumeratePlugins(string pattern)
        {
            if (String.IsNullOrWhiteSpace(pattern)) {
                throw new ArgumentException(Resources.Exception_InvalidPluginPattern, "pattern");
            }

            var initialDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            // Subfolders are not searched, and the file list is produced lazily as the caller
            // iterates.
            return Directory.EnumerateFiles(initialDir, pattern, SearchOption.TopDirectoryOnly);
        }

        // Метод регистрации плагинов пространства имен
        // SelreNor.Raise.Hardware.
        public static RegistryKey[] RegisterPlugins(IEnumerable<string> pluginAssemblies, Action<Assembly> pluginAction = null)
        {
            if (pluginAssemblies == null) {
                throw new ArgumentNullException("pluginAssemblies");
            }

            // ToArray forces the lazy SelectMany, so every file is loaded and registered before
            // this call returns; an exception from any file stops it with no array returned.
            return pluginAssemblies.SelectMany(filename => {
                var assembly = Assembly.LoadFrom(filename);
                var keys = RaiseRegistry.Hardware.TryRegisterTypesInAssembly(assembly);

                // Assemblies that registered nothing never reach the callback.
                if (keys.Length > 0 && pluginAction != null) {
                    pluginAction(assembly);
                }
                return keys;
            }).ToArray();
        }

        public static RegistryKey[] RegisterPlugins(string pattern, Action<Assembly> pluginAction = null)
        {
            if (String.IsNullOrWhiteSpace(pattern)) {
                throw new ArgumentException(Resources.Exception_InvalidPluginPattern, "pattern");
            }

            var pluginAssemblies = EnumeratePlugins(pattern);
            return RegisterPlugins(pluginAssemblies, pluginAction);
        }
    }
}
