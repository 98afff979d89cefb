using System;
using System.Diagnostics.Contracts;

using Ralsavel.ObjectModel;

namespace Ralsavel.Core.Models.Registry
{
    /// <summary> Представляет сведения об элементе реестра генераторов исходного кода. </summary>
    public sealed class LanguageRegistryItem : ObjectRegistryItem
    {
        private readonly String codeDomProviderName;
        /// <summary> Имя класса, осуществляющего сопоставление языковых конструкций и текстового представления. </summary>
        public String CodeDomProviderName {
            get {
                return codeDomProviderName;
            }
        }

        private readonly String sourceCodeGeneratorName;
        public String SourceCodeGeneratorName
        {
            get { return sourceCodeGeneratorName; }
        }

        /// <summary>
        /// Создаёт объект класса <see cref="LanguageRegistryItem"/>.
        /// </summary>
        /// <param name="key">Ключ объекта реестра.</param>
        /// <param name="codeDomProviderName">Имя класса, осуществляющего сопоставление языковых конструкций и текстового представления. Не может быть пустым.</param>
        /// <param name="sourceCodeGeneratorName">Имя класса, транслирующего модель в текст. Не может быть пустым.</param>
        public LanguageRegistryItem(RegistryKey key, String codeDomProviderName, String sourceCodeGeneratorName) : base(key) {
            // Whitespace-only names are rejected as well as null and empty, and a violation throws
            // ArgumentException, not ArgumentNullException.
            Contract.Requires<ArgumentException>(!(String.IsNullOrWhiteSpace(codeDomProviderName)));
            Contract.Requires<ArgumentException>(!(String.IsNullOrWhiteSpace(sourceCodeGeneratorName)));
            this.codeDomProviderName = codeDomProviderName;
            this.sourceCodeGeneratorName = sourceCodeGeneratorName;
        }
    }
}
