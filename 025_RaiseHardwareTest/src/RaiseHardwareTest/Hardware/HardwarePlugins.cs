/*
 * Loads hardware plugin assemblies found under the folder that holds the settings file, and
 * publishes what they register. Load lists every file under that folder, searching all subfolders,
 * that matches the configured mask. If none match, it returns an instance holding one placeholder
 * entry. Otherwise it loads each file as an assembly and passes their registry attributes to the
 * shared RobotHardwareRegistry. It keeps name and version info for each loaded assembly. The
 * registry reset happens before the info list is built, so the registry is already repopulated
 * when a caller gets the result.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Reflection;
using Raise.Hardware;
using System.Diagnostics.Contracts;

namespace RaiseHardwareTest.Hardware
{
	[ContractVerification(false)]
	internal sealed class HardwarePlugins
	{
		#region Constructors
		/// <summary>
		/// Used when no plugin files are found: the list holds a single placeholder entry whose
		/// name and version are never filled in, so the About view always has one row.
		/// </summary>
		private HardwarePlugins()
		{
			PluginsInfo = new ReadOnlyCollection<HardwarePluginInfo>(new[] { HardwarePluginInfo.CreateFake(null, null) });
		}
		#endregion

		#region Properties
		public IEnumerable<HardwarePluginInfo> PluginsInfo { get; private set; }
		#endregion

		#region Static Members
		public static HardwarePlugins Load(HardwareConfiguration configuration, out bool pluginsExists)
		{
			Contract.Requires(configuration != null);

			// Path.GetDirectoryName yields null for a root path, which would leave no folder to
			// search.
			string pluginsFolder = Path.GetDirectoryName(configuration.SettingsPath);
			if (pluginsFolder == null)
				throw new InvalidOperationException("Can't get the plugins directory!");

			const SearchOption SEARCH_OPTION = SearchOption.AllDirectories;

			IEnumerable<string> pluginPaths = Directory.EnumerateFiles(pluginsFolder, configuration.PluginsMask,
			                                                           SEARCH_OPTION);

			// Any() only needs the first match; the later queries walk the directory again.
			pluginsExists = pluginPaths.Any();
			if (!pluginsExists)
				return new HardwarePlugins();

			// The query is deferred, so Assembly.LoadFile runs again on each enumeration: once for
			// the registry items and once for the info list.
			IEnumerable<Assembly> pluginAssemblies = from path in pluginPaths
											         select Assembly.LoadFile(path);

			// Builds one registry item per RobotHardwareRegistryItemAttribute on each assembly,
			// sorted by the attribute's first constructor argument.
			IEnumerable<RobotHardwareRegistryItem> pluginRegistryItems = from pluginAssembly in pluginAssemblies
											                             from CustomAttributeData attrData in
												                             pluginAssembly.CustomAttributes
											                             where attrData.AttributeType ==
											                                   typeof(RobotHardwareRegistryItemAttribute)
											                             orderby attrData.ConstructorArguments[0].Value
											                             select new RobotHardwareRegistryItem(pluginAssembly,
												                             attrData);

			RobotHardwareRegistry.Singleton.Reset(pluginRegistryItems);

			IEnumerable<HardwarePluginInfo> pluginsInfo = from pluginAssembly in pluginAssemblies
											              select new HardwarePluginInfo(pluginAssembly);
			HardwarePlugins result = new HardwarePlugins { PluginsInfo = pluginsInfo.ToList() };

			Contract.Ensures(Contract.Result<HardwarePlugins>() != null);

			return result;
		}
		#endregion HardwarePlugins
	}
}
