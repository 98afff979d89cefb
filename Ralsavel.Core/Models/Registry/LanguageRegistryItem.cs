using System;
using Ralsavel.ObjectModel;

namespace Ralsavel.Core.Models.Registry
{
	/// <summary>
	/// Содержит описания имен классов (типов), которые требуются для компиляции и трансляции программного кода конкретного языка программирования.
	/// </summary>
	public sealed class LanguageRegistryItem : ObjectRegistryItem
	{
		
		private readonly string codeDomProviderName;
		private readonly string sourceCodeGeneratorName;

		/// <summary>
		/// Содиржит имя класса, производящего компиляцию исходного кода через CodeDOM.
		/// </summary>
		public string CodeDomProviderName 
		{
            get { return codeDomProviderName; }
		}

		/// <summary>
		/// Содержит имя класса, производящего генерацию исходного кода (трансляцию).
		/// </summary>
		public string SourceCodeGeneratorName 
		{
            get { return sourceCodeGeneratorName; }
		}

		/// <summary>
		/// Инициализирует новый экземпляр класса <see cref="Ralsavel.Core.Models.Registry.LanguageRegistryItem"/>.
		/// </summary>
		/// <param name="key">Ключ реестра, представляющий язык программирования.</param>
		/// <param name="codeDomProviderName">Имя класса, производящего компиляцию исходного кода через CodeDOM.</param>
		/// <param name="sourceCodeGeneratorName">Имя класса, производящего генерацию исходного кода (трансляцию).</param>
		public LanguageRegistryItem(RegistryKey key, string codeDomProviderName, string sourceCodeGeneratorName) : base(key) 
		{
			// Whitespace-only names are rejected as well as null and empty ones, since both values
			// are used as class names.
			if (string.IsNullOrWhiteSpace(codeDomProviderName))
			{
				throw new ArgumentException("CodeDomProviderName should be a not empty string.", "codeDomProviderName");
			}
			if (string.IsNullOrWhiteSpace(sourceCodeGeneratorName))
			{
				throw new ArgumentException("SourceCodeGeneratorName should be a not empty string.", "sourceCodeGeneratorName");
			}
			this.codeDomProviderName = codeDomProviderName;
			this.sourceCodeGeneratorName = sourceCodeGeneratorName;
		}

	}

}
