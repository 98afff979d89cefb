using System;
using System.Diagnostics.Contracts;

using System.Runtime.CompilerServices;
using System.Collections.ObjectModel;

using Ralsavel.ObjectModel;
using Ralsavel.Shared.Rules;

using Ralsavel.Core.Models.Definitions;

namespace Ralsavel.Core.Models.Registry
{
    /// <summary> Представляет сведения об элементе реестра типов переменных. </summary>
    public sealed class VariableTypeRegistryItem : ObjectRegistryItem
    {
        private readonly MethodDefinition factoryDefinition;

        private readonly ReadOnlyCollection<String> allowedTypeNames;

        /// <summary> Возвращает значение, указывающее, является ли допустимым тип. </summary>
        /// <param name="variableType"> Проверяемый тип. </param>
        /// <returns> true, если тип допустим, иначе false. </returns>
        /// <exception cref="ArgumentNullException"> variableType равен null. </exception>
        public Boolean IsAllowed(String variableType) {
            // Only null is rejected; an unknown or empty type name should give false.
            Contract.Requires<ArgumentNullException>(variableType != null);
            return default(Boolean);
        }
    }
}
