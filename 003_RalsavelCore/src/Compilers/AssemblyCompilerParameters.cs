/*
 * Holds compile options and units in a remotable, resettable form and converts them to and from
 * CodeDom CompilerParameters. Reset must run before any other use, because it creates the four
 * collections and the string holders that the properties and the Setup overloads write to. One
 * Setup overload copies from another instance, and the other from CompilerParameters plus units.
 * GetCompilerParameters copies the settings out for a given compilation type, and
 * GetCompilationType turns Default into a concrete type.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.CodeDom.Compiler;
using System.Diagnostics.Contracts;
using System.Security.Permissions;
using Ralsavel.ObjectModel;

namespace Ralsavel.Core.Compilers
{
	public sealed class AssemblyCompilerParameters<TUnit> : MarshalByRefObject, IResettable
	{
		/// <summary>
		/// Mutable holder for one string option; the public properties return it through
		/// ValueNullIfEmpty instead of the raw value.
		/// </summary>
		private class stringProperty
		{
			private string value;

			public string Value
			{
				get { return this.value; }
				set { this.value = value; }
			}
			public string ValueNullIfEmpty
			{
				get { return this.value.NullIfEmpty(); }
			}

			public stringProperty(string value = null)
			{
				this.value = value;
			}
		}

		private stringProperty compilerOptions;
		private stringProperty mainClass;
		private stringProperty outputAssembly;
		private stringProperty win32Resource;

		/// <summary>
		/// Both copy helpers only append, never clearing the destination, so any entries already
		/// there remain.
		/// </summary>
		private static void copyStrings(StringCollection source, ICollection<string> dest)
		{
			foreach (string item in source)
				dest.Add(item);
		}

		private static void copyStrings(ICollection<string> source, StringCollection dest)
		{
			foreach (string item in source)
				dest.Add(item);
		}

		public AssemblyCompilationType CompilationType { get; set; }

		public string CompilerOptions
		{
			get { return this.compilerOptions.ValueNullIfEmpty; }
			set { this.compilerOptions.Value = value; }
		}

		public string MainClass
		{
			get { return this.mainClass.ValueNullIfEmpty; }
			set { this.mainClass.Value = value; }
		}

		public string OutputAssembly
		{
			get { return this.outputAssembly.ValueNullIfEmpty; }
			set { this.outputAssembly.Value = value; }
		}

		public string Win32Resource
		{
			get { return this.win32Resource.ValueNullIfEmpty; }
			set { this.win32Resource.Value = value; }
		}

		public bool GenerateInMemory { get; set; }
		public bool IncludeDebugInformation { get; set; }
		public bool TreatWarningsAsErrors { get; set; }

		public int WarningLevel
		{
			get { return this.warningLevel; }
			// The value passes through Limit with bounds 0 and 4 before it is stored, so the
			// getter returns the limited value.
			set { this.warningLevel = value.Limit(0, 4); }
		}

		private int warningLevel;

		public ObjectCollection<string> EmbeddedResources { get; private set; }
		public ObjectCollection<string> LinkedResources { get; private set; }
		public ObjectCollection<string> ReferencedAssemblies { get; private set; }
		public ObjectCollection<TUnit> Units { get; private set; }

		/// <summary>
		/// Collections that already exist are cleared in place rather than replaced, so references
		/// to them taken earlier stay valid; the string options get fresh, empty holders.
		/// </summary>
		public void Reset()
		{
			if (this.EmbeddedResources == null)
				this.EmbeddedResources = new ObjectCollection<string>();
			else
				this.EmbeddedResources.Clear();

			if (this.LinkedResources == null)
				this.LinkedResources = new ObjectCollection<string>();
			else
				this.LinkedResources.Clear();

			if (this.ReferencedAssemblies == null)
				this.ReferencedAssemblies = new ObjectCollection<string>();
			else
				this.ReferencedAssemblies.Clear();

			if (this.Units == null)
				this.Units = new ObjectCollection<TUnit>();
			else
				this.Units.Clear();

			this.CompilationType = AssemblyCompilationType.Default;
			this.compilerOptions = new stringProperty();
			this.mainClass = new stringProperty();
			this.outputAssembly = new stringProperty();
			this.win32Resource = new stringProperty();
			this.GenerateInMemory = false;
			this.IncludeDebugInformation = false;
			this.TreatWarningsAsErrors = false;
			this.WarningLevel = 0;
		}

		/// <summary>
		/// The override wins unless it is Default; then the stored type is used, and if that is
		/// Default too the result is Dll. For example, override Default with stored Default gives
		/// Dll, and override Dll gives Dll whatever is stored.
		/// </summary>
		public AssemblyCompilationType GetCompilationType(
			AssemblyCompilationType overrideType)
		{
			AssemblyCompilationType compToUse = overrideType;

			if (compToUse == AssemblyCompilationType.Default)
				compToUse = this.CompilationType;

			if (compToUse == AssemblyCompilationType.Default)
				compToUse = AssemblyCompilationType.Dll;

			return compToUse;
		}

		public string[] GetEmbeddedResources() { return this.EmbeddedResources.ToArray(); }
		public string[] GetLinkedResources() { return this.LinkedResources.ToArray(); }
		public string[] GetReferencedAssemblies() { return this.ReferencedAssemblies.ToArray(); }
		public TUnit[] GetUnits() { return this.Units.ToArray(); }

		public void Setup(AssemblyCompilerParameters<TUnit> parameters)
		{
			// A null source leaves this instance unchanged. String options are read through the
			// source's getters, so they arrive here in their ValueNullIfEmpty form.
			if (parameters == null)
				return;

			this.CompilerOptions = parameters.CompilerOptions;
			this.GenerateInMemory = parameters.GenerateInMemory;
			this.IncludeDebugInformation = parameters.IncludeDebugInformation;
			this.MainClass = parameters.MainClass;
			this.OutputAssembly = parameters.OutputAssembly;
			this.TreatWarningsAsErrors = parameters.TreatWarningsAsErrors;
			this.WarningLevel = parameters.WarningLevel;
			this.Win32Resource = parameters.Win32Resource;
			this.EmbeddedResources.SetTo(parameters.EmbeddedResources);
			this.LinkedResources.SetTo(parameters.LinkedResources);
			this.ReferencedAssemblies.SetTo(parameters.ReferencedAssemblies);
			this.Units.SetTo(parameters.Units);
		}

		/// <summary>
		/// Unlike the other overload, resources, references and units are appended to what this
		/// instance already holds, so calling it twice duplicates them.
		/// </summary>
		[PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
		public void Setup(CompilerParameters parameters, params TUnit[] units)
		{
			if (parameters == null)
				return;

			this.CompilerOptions = parameters.CompilerOptions;
			this.GenerateInMemory = parameters.GenerateInMemory;
			this.IncludeDebugInformation = parameters.IncludeDebugInformation;
			this.MainClass = parameters.MainClass;
			this.OutputAssembly = parameters.OutputAssembly;
			this.TreatWarningsAsErrors = parameters.TreatWarningsAsErrors;
			this.WarningLevel = parameters.WarningLevel;
			this.Win32Resource = parameters.Win32Resource;

			copyStrings(parameters.EmbeddedResources, this.EmbeddedResources);
			copyStrings(parameters.LinkedResources, this.LinkedResources);
			copyStrings(parameters.ReferencedAssemblies, this.ReferencedAssemblies);

			foreach (TUnit unit in units)
				this.Units.Add(unit);
		}

		[PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
		public CompilerParameters GetCompilerParameters(AssemblyCompilationType compilationType)
		{
			Contract.Ensures(Contract.Result<CompilerParameters>() != null);

			CompilerParameters parameters = new CompilerParameters();

			parameters.CompilerOptions = this.CompilerOptions;
			parameters.GenerateInMemory = this.GenerateInMemory;
			parameters.IncludeDebugInformation = this.IncludeDebugInformation;
			parameters.MainClass = this.MainClass;
			parameters.OutputAssembly = this.OutputAssembly;
			parameters.TreatWarningsAsErrors = this.TreatWarningsAsErrors;
			parameters.WarningLevel = this.WarningLevel;
			parameters.Win32Resource = this.Win32Resource;

			// Only non-empty collections are copied into the new CompilerParameters.
			if (this.EmbeddedResources.Count != 0)
				copyStrings(this.EmbeddedResources, parameters.EmbeddedResources);

			if (this.LinkedResources.Count != 0)
				copyStrings(this.LinkedResources, parameters.LinkedResources);

			if (this.ReferencedAssemblies.Count != 0)
				copyStrings(this.ReferencedAssemblies, parameters.ReferencedAssemblies);

			// Anything but Dll, Default included, asks for an executable, so callers pass a type
			// already resolved by GetCompilationType.
			parameters.GenerateExecutable = compilationType != AssemblyCompilationType.Dll;

			return parameters;
		}
	}
}
