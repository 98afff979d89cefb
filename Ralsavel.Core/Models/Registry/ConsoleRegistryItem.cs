/*
 * Registry record that pairs a console factory method definition with a console interface type.
 * Both are read-only after construction, and a null factory definition is rejected.
 */
using System;

using System.Diagnostics.Contracts;

using Ralsavel.ObjectModel;
using Ralsavel.Core.Models.Definitions;

namespace Ralsavel.Core.Models.Registry
{
    public sealed class ConsoleRegistryItem : ObjectRegistryItem
    {
        private readonly MethodDefinition factoryDefinition;
        public MethodDefinition FactoryDefinition {
            get {
                return factoryDefinition;
            }
        }

        private readonly ConsoleInterfaceType interfaceType;
        public ConsoleInterfaceType InterfaceType
        {
            get { return interfaceType; }
        }

        /// <summary>
        /// The key is handed to the base ObjectRegistryItem. Unlike factoryDefinition,
        /// interfaceType has no contract check and is stored as given.
        /// </summary>
        public ConsoleRegistryItem(RegistryKey key, MethodDefinition factoryDefinition, ConsoleInterfaceType interfaceType) : base(key) {
            Contract.Requires<ArgumentNullException>(factoryDefinition != null);

            this.factoryDefinition = factoryDefinition;
            this.interfaceType = interfaceType;
        }
    }
}
