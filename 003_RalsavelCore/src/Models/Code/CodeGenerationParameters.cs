using System;
using System.Diagnostics.Contracts;
using Ralsavel.ObjectModel;
using Ralsavel.Core.Models.Verification;

namespace Ralsavel.Core.Models.Code
{
	/// <summary>
	/// Registered as a property provider under the "Code" model group, which lets its properties be
	/// edited through the model layer.
	/// </summary>
	[Serializable]
	[ModelClass("Code", "CodeGenerationParameters", Type = ModelClassType.PropertyProvider)]
	public sealed class CodeGenerationParameters : CodeObject
	{
		#region Public constants

		/// <summary>
		/// File names of assemblies the generated code references.
		/// </summary>
		public const String RalsavelReferencedAssembly = "Ralsavel.dll";
		public const String RalsavelShellReferencedAssembly = "Ralsavel.Shell.dll";

		#endregion
		#region Fields

		private RegistryKey language;
		private RegistryKey shellClasses;

		#endregion
		#region Public properties

		public RegistryKey Language
		{
			get { return language; }
			// Requires a valid registry key; setting an invalid one breaks the contract.
			set { Contract.Requires(value.IsValid()); }
		}

		public RegistryKey ShellClasses
		{
			get { return shellClasses; }
			set { Contract.Requires(value.IsValid()); }
		}

		public StringReferenceCollection ReferencedAssemblies
		{
			// Only a setter is declared. It requires a non-null collection, so an empty collection
			// is how "no assemblies" is expressed.
			set { Contract.Requires(value != null); }
		}

		public NamespaceCollection DefaultUsingNamespaces
		{
			set { Contract.Requires(value != null); }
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
		}

		/// <summary>
		/// The args parameter goes unused. It is there so the method fits the predicate shape the
		/// verification helpers expect.
		/// </summary>
		private static bool isValidReferencedAssembly(VerificationArguments args, String referencedAssembly) =>
			ModelRules.PropertyIsValidReferencedAssembly(referencedAssembly);

		#endregion
	}
}
