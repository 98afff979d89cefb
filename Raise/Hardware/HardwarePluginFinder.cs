using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.IO;
using System.Linq;
using System.Reflection;
using Ralsavel.ObjectModel;
using Raise.Properties;

namespace Raise.Hardware
{

    /// <summary>
    /// Tools for query hardware from plugins.
    /// </summary>
    public static class HardwarePluginFinder
    {
        /// <summary>
        /// Returns an enumerable collection of plugin path names that match a specified search pattern in a specified current folder.
        /// </summary>
        /// <param name="pattern">The search string to match against the names of dll files in current folder.</param>
        /// <returns>
        /// An <see cref="IEnumerable{String}"/> of plugin path names that match the given parameters. The enumerable collection is empty if no matching plugin names are found.
        /// </returns>
        /// <remarks>
        /// The search runs in the current folder only. The search pattern can include a mix of valid literal path and wildcard (* and ?) characters, but it doesn't support regular expressions.
        /// The returning filenames are unordered.
        /// </remarks>
        public static IEnumerable<string> EnumeratePlugins(string pattern)
        {
            // A blank pattern is rejected here with the library's own message, before any
            // directory is touched.
            if (string.IsNullOrWhiteSpace(pattern))
                throw new ArgumentException(Resources.Exception_InvalidPluginPattern, "pattern");
            Contract.Ensures(Contract.Result<IEnumerable<string>>() != null);
            
            // The folder of this assembly is searched, not the process working directory, so
            // plugins must sit beside it.
            string directory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            // Enumeration is lazy: the directory is read only when the caller iterates, and
            // subfolders are never searched.
            var files = Directory.EnumerateFiles(directory, pattern, SearchOption.TopDirectoryOnly);
            var result = files;
            return result;
        }

        /// <summary>
        /// Tries to register all types in hardware assemblies with specified name.
        /// </summary>
        /// <param name="pluginAssemblies">The <see cref="IEnumerable{String}"/> of assemblies' path names to register types in hardware assemblies.</param>
        /// <param name="pluginAction">The action that must be called on an successfly registered hardware plugin.</param>
        /// <returns>An array of registered <see cref="RegistryKey"/> that was registered with successful registrations of hardware assemblies on specified path names.</returns>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="pluginAssemblies"/> is null.</exception>
        public static RegistryKey[] RegisterPlugins(IEnumerable<string> pluginAssemblies, Action<Assembly> pluginAction = null)
        {
            if (pluginAssemblies == null)
                throw new ArgumentNullException("pluginAssemblies");
            Contract.Ensures(Contract.Result<RegistryKey[]>() != null);

            // ToArray forces the whole pass now. Every file is loaded and registered before
            // returning, and keys are concatenated in enumeration order.
            var result = pluginAssemblies
                .SelectMany(filename =>
                {
                    // Every matching file is loaded into the domain, even if it yields no keys. A
                    // file that cannot be loaded throws and stops the pass, after any earlier
                    // pluginAction calls have already run.
                    var assembly = Assembly.LoadFrom(filename);
                    var keys = RaiseRegistry.Hardware.TryRegisterTypesInAssembly(assembly);
                    // keys is taken as non-null. An empty array means no hardware type was
                    // registered from this assembly, and the action is skipped.
                    if (keys.Length > 0)
                        // call delegate if some hardware in this assembly was registered
                        if (pluginAction != null)
                            pluginAction(assembly);
                    return keys;
                })
                .ToArray();
            return result;
        }

        /// <summary>
        /// Tries to register all types in hardware assemblies with specified name.
        /// </summary>
        /// <param name="pattern">The <see cref="String"/> to match all assemblies names in current folder.</param>
        /// <param name="pluginAction">The action that must be called on an successfly registered hardware plugin.</param>
        /// <returns>An array of <see cref="RegistryKey"/> that was registered with successful registrations of hardware assemblies on specified path names.</returns>
        /// <exception cref="ArgumentException"> <paramref name="pattern"/> is null, empty or System.String.Empty or consists only of white-space characters.</exception>
        public static RegistryKey[] RegisterPlugins(string pattern, Action<Assembly> pluginAction = null)
        {
            // Same check as in EnumeratePlugins, done before any search starts.
            if (string.IsNullOrWhiteSpace(pattern))
                throw new ArgumentException(Resources.Exception_InvalidPluginPattern, "pattern");
            
            var assemblies = EnumeratePlugins(pattern);
            var result = RegisterPlugins(assemblies, pluginAction);

            Contract.Ensures(Contract.Result<RegistryKey[]>() != null);
            return result;
        }
    }
}
