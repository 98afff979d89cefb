/*
 * Holds the settings used for code generation. These are a language key and a shell-classes key,
 * both starting from model registry defaults, a list of referenced assembly names seeded with the
 * two Ralsavel assemblies, and a set of default using namespaces. Setters require valid registry
 * keys or non-null collections. verify reports keys absent from their registries, null
 * collections, and assembly names that ModelRules rejects.
 */
using System;
using System.Diagnostics.Contracts;
using Ralsavel.ObjectModel;
using Ralsavel.Core.Models.Registry;
using Ralsavel.Core.Models.Verification;

namespace Ralsavel.Core.Models.Code
{
	[Serializable]
	[ModelClass("Code", "CodeGenerationParameters", Type = ModelClassType.PropertyProvider)]
	public sealed class CodeGenerationParameters : CodeObject
	{
		#region Public constants

		public const String RalsavelReferencedAssembly = "Ralsavel.dll";
		public const String RalsavelShellReferencedAssembly = "Ralsavel.Shell.dll";

		#endregion
		#region Fields

		private RegistryKey language = ModelRegistry.DefaultLanguage;
		private RegistryKey shellClasses = ModelRegistry.DefaultShellClasses;
		/// <summary>
		/// The field initializer runs for each instance, so every object gets its own collection
		/// holding the two constants, and edits to one object never reach another.
		/// </summary>
		private StringReferenceCollection referencedAssemblies =
			new StringReferenceCollection(new[] { RalsavelReferencedAssembly, RalsavelShellReferencedAssembly });
		private NamespaceCollection defaultUsingNamespaces = new NamespaceCollection();

		#endregion
		#region Public properties

		public RegistryKey Language
		{
			get { return language; }
			// IsValid checks only the key value; whether the language registry actually contains
			// the key is checked later in verify.
			set { Contract.Requires(value.IsValid()); language = value; }
		}

		public RegistryKey ShellClasses
		{
			get { return shellClasses; }
			set { Contract.Requires(value.IsValid()); shellClasses = value; }
		}

		public StringReferenceCollection ReferencedAssemblies
		{
			get { return referencedAssemblies; }
			// It requires a non-null collection, so an empty collection is how "no assemblies" is
			// expressed.
			set { Contract.Requires(value != null); referencedAssemblies = value; }
		}

		public NamespaceCollection DefaultUsingNamespaces
		{
			get { return defaultUsingNamespaces; }
			set { Contract.Requires(value != null); defaultUsingNamespaces = value; }
		}

		#endregion
		#region Constructor

		public CodeGenerationParameters()
		{
		}

		#endregion
		#region Verification methods

		protected override void verify(VerificationArguments arguments)
		{
			// The patterns are user-facing messages whose {0} receives the key or name that
			// failed.
			VerifyRegistryKey(Language, "Language", ModelRegistry.LanguageRegistry,
				"Язык программирования \"{0}\" не найден в реестре объектов.", arguments);
			VerifyRegistryKey(ShellClasses, "ShellClasses", ModelRegistry.ShellClassesRegistry,
				"Набор классов оболочки \"{0}\" не найден в реестре объектов.", arguments);
			// The setter's precondition only holds when contracts are enforced at run time, so
			// verification still treats a null collection as an error.
			VerifyProperty(ReferencedAssemblies != null, "ReferencedAssemblies", VerificationItemType.Error, arguments);
			VerifyObjectNames(ReferencedAssemblies, "ReferencedAssemblies", arguments,
				"Имя ссылочной сборки \"{0}\" задано неверно.", isValidReferencedAssembly);
			VerifyProperty(DefaultUsingNamespaces != null, "DefaultUsingNamespaces", VerificationItemType.Error, arguments);
		}

		/// <summary>
		/// Ignores args and accepts it only to fit the predicate shape that VerifyObjectNames
		/// takes.
		/// </summary>
		private static bool isValidReferencedAssembly(VerificationArguments args, String referencedAssembly) =>
			ModelRules.PropertyIsValidReferencedAssembly(referencedAssembly);

		#endregion
	}
}
