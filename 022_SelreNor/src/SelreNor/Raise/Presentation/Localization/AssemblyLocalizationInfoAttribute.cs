/*
 * An assembly-level attribute that names the namespaces used to build the locations of the
 * resources class and the application class, plus static helpers that look these up for any
 * assembly. Each location is a namespace followed by a fixed suffix. The Try methods read the
 * attribute from the given assembly and return null when the attribute or its namespace is
 * missing. The GetDefault methods use the assembly's simple name instead. The Find methods try the
 * attribute first and fall back to the default, so they never return null. For example, an
 * assembly named Foo with no attribute gives "Foo.Properties.Resources" and "Foo.App".
 */
using System;
using System.Linq;
using System.Reflection;

namespace SelreNor.Raise.Presentation.Localization
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false, Inherited = false)]
    public sealed class AssemblyLocalizationInfoAttribute : Attribute
    {
        private const string resourcesClassPostfix = ".Properties.Resources";
        private const string appClassPostfix = ".App";

        public AssemblyLocalizationInfoAttribute()
        { }

        public String ResourcesNamespace { get; set; }
        public String AppNamespace { get; set; }

        private static String getAssemblyName(Assembly assembly)
        {
            return assembly.GetName().Name;
        }

        /// <summary>
        /// The search does not look at inherited attributes. AllowMultiple is false, so there is at
        /// most one match, and FirstOrDefault returns null when there is none.
        /// </summary>
        private static AssemblyLocalizationInfoAttribute getAssemblyAttribute(Assembly searchingAssembly)
        {
            Assembly searchAssembly = searchingAssembly;
            bool inherit = false;

            AssemblyLocalizationInfoAttribute assemblyLocalizationInfoAttribute =
                searchAssembly.GetCustomAttributes(typeof (AssemblyLocalizationInfoAttribute), inherit).
                    OfType<AssemblyLocalizationInfoAttribute>().FirstOrDefault();

            return assemblyLocalizationInfoAttribute;
        }

        public String GetResourcesLocation()
        {
            // A null namespace means this location is not configured. Returning null lets the Find
            // methods fall back to the default.
            if (ResourcesNamespace == null) return null;
            return ResourcesNamespace + resourcesClassPostfix;
        }

        public String GetAppLocation()
        {
            if (AppNamespace == null) return null;
            return AppNamespace + appClassPostfix;
        }

        public static String TryFindResourcesLocation(Assembly searchingAssembly)
        {
            if (searchingAssembly == null)
                throw new ArgumentNullException("searchingAssembly");

            AssemblyLocalizationInfoAttribute assemblyLocalizationInfoAttribute =
                getAssemblyAttribute(searchingAssembly);

            if (assemblyLocalizationInfoAttribute == null)
                return null;

            return assemblyLocalizationInfoAttribute.GetResourcesLocation();
        }

        public static String GetDefaultResourcesLocation(Assembly searchingAssembly)
        {
            if (searchingAssembly == null)
                throw new ArgumentNullException("searchingAssembly");

            String assemblyName = getAssemblyName(searchingAssembly);

            return assemblyName + resourcesClassPostfix;
        }

        public static String FindResourcesLocation(Assembly searchingAssembly)
        {
            if (searchingAssembly == null)
                throw new ArgumentNullException("searchingAssembly");

            // The default is used both when the attribute is absent and when the attribute is
            // present but ResourcesNamespace is null, because TryFindResourcesLocation returns
            // null in either case.
            return TryFindResourcesLocation(searchingAssembly) ?? GetDefaultResourcesLocation(searchingAssembly);
        }

        public static String TryFindAppLocation(Assembly searchingAssembly)
        {
            if (searchingAssembly == null)
                throw new ArgumentNullException("searchingAssembly");

            AssemblyLocalizationInfoAttribute assemblyLocalizationInfoAttribute =
                getAssemblyAttribute(searchingAssembly);

            if (assemblyLocalizationInfoAttribute == null)
                return null;

            return assemblyLocalizationInfoAttribute.GetAppLocation();
        }

        public static String GetDefaultAppLocation(Assembly searchingAssembly)
        {
            if (searchingAssembly == null)
                throw new ArgumentNullException("searchingAssembly");

            String assemblyName = getAssemblyName(searchingAssembly);

            return assemblyName + appClassPostfix;
        }

        public static String FindAppLocation(Assembly searchingAssembly)
        {
            if (searchingAssembly == null)
                throw new ArgumentNullException("searchingAssembly");

            // Falls back in the same two cases as FindResourcesLocation, using the ".App" suffix.
            return TryFindAppLocation(searchingAssembly) ?? GetDefaultAppLocation(searchingAssembly);
        }
    }
}
