/*
 * Base for compilers that run as remotable objects. A derived class chooses the input form by
 * overriding compile, which leads to the protected Compile overload. That overload resolves the
 * compilation type, builds CodeDom CompilerParameters from Parameters, runs one provider call and
 * stores the outcome in CompilationInfo. Execute reads the stored CompilationInfo, so a compile
 * must come first. Invoke runs a generator action over each unit to collect source code; when
 * CompileSource is set, it recompiles under a lock on this instance and copies the shared
 * CompilationInfo onto every collected item.
 */
using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Diagnostics.Contracts;
using System.IO;
using System.Security;
using System.Security.Permissions;
using Ralsavel.Reflection;

namespace Ralsavel.Core.Compilers
{
	/// <summary>
	/// Code Access Security demands full trust from every class that derives from this one and from
	/// each direct caller.
	/// </summary>
	[PermissionSet(SecurityAction.InheritanceDemand, Name = "FullTrust")]
	[PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
	public abstract class AssemblyCompilerMarshalByRef<TUnit>
		: MarshalByRefObject, IAssemblyCompilerMarshalByRef<TUnit>
	{
		/// <summary>
		/// Wraps a single CodeDomProvider compile call, so the three Compile* helpers share the
		/// setup done in Compile.
		/// </summary>
		protected delegate CompilerResults CompileAction(
			CodeDomProvider provider,
			CompilerParameters options);

		public AssemblyCompilationType CompilationType { get; private set; }
		public AssemblyCompilerParameters<TUnit> Parameters { get; private set; }
		/// <summary>
		/// Only Compile assigns this property, so it holds null until the first compile and
		/// HasErrors depends on a compile having run.
		/// </summary>
		public AssemblyCompilationInfoMarshalByRef CompilationInfo { get; private set; }

		public bool HasErrors { get { return this.CompilationInfo.HasErrors; } }

		public bool Compile(
			AssemblyCompilationType compilationType = AssemblyCompilationType.Default,
			bool compileOnlyNew = false)
		{
			// The chosen type goes unchanged to the derived compile; Default is turned into a
			// concrete type later by Parameters.GetCompilationType.
			return this.compile(compilationType);
		}

		public object Execute(params object[] parameters)
		{
			AssemblyCompilationInfoMarshalByRef compilationInfo = this.CompilationInfo;
			// The error state of the last compile is asserted before reflection runs the static
			// method of the main class.
			compilationInfo.AssertErrors();
			return ReflectionHelper.ExecuteStaticMethodOfMainClass(compilationInfo, parameters);
		}

		public object Execute()
		{
			// Passes an empty argument array, not null, to the params overload.
			return this.Execute(new object[] { });
		}

		public AssemblyCompilerInvokeResult Invoke(
			AssemblyCompilerAction<TUnit> action,
			AssemblyCompilerInvokeParameters parameters = null)
		{
			AssemblyCompilerParameters<TUnit> compilerParameters = this.Parameters;

			// A null invoke-parameters object is replaced by a default one, and its CompileSource
			// value then decides whether compiling follows; explicit CompilerParameters take the
			// place of this compiler's own Parameters.
			if (parameters == null)
				parameters = new AssemblyCompilerInvokeParameters();
			else
			{
				compilerParameters = parameters.CompilerParameters;
			}

			if (compilerParameters == null)
				compilerParameters = this.Parameters;

			SourceCodeMarshalByRefCollection collection = new SourceCodeMarshalByRefCollection();
			AssemblyCompilerInvokeResult result = new AssemblyCompilerInvokeResult(collection);

			// Each unit gets its own writer from the action, and a copy of the options with the
			// unit list emptied, so each stored source code carries settings but not the whole
			// unit set.
			foreach (TUnit unit in compilerParameters.Units)
			{
				TextWriter writer = action(unit);

				AssemblyCompilerParameters<TUnit> unitCompilerParameters =
					new AssemblyCompilerParameters<TUnit>();

				// Reset has to come first, because a new instance has null collections and null
				// string holders until Reset creates them, and Setup writes into them.
				unitCompilerParameters.Reset();
				unitCompilerParameters.Setup(compilerParameters);
				unitCompilerParameters.Units.Clear();

				SourceCodeMarshalByRef sourceCode = SourceCodeMarshalByRef.Create(
					unit,
					writer,
					unitCompilerParameters,
					SourceCodeGeneratorActionResult.Succeeded);

				collection.Add(sourceCode);
			}

			result.CompilationInfo.AssertErrors();

			if (!parameters.CompileSource)
				return result;

			// Compiling changes the shared Parameters and CompilationInfo, so these steps run
			// under a lock on this instance.
			lock (this)
			{
				// Referenced assemblies are cleared only when explicit parameters are given; Setup
				// then copies from them, and it returns at once when they are null.
				if (parameters.CompilerParameters != null)
					this.Parameters.ReferencedAssemblies.Clear();
				this.Parameters.Setup(parameters.CompilerParameters);

				bool compilationSucceeded = this.Compile();

				foreach (SourceCodeMarshalByRef item in collection)
					item.CompilationInfo = this.CompilationInfo;

				if (!compilationSucceeded)
					return result;

				// The main member is checked on the class of the first collected source, so this
				// step needs at least one unit.
				string typeClassName = result.SourceCodes[0].ClassName;
				result.SourceCodeMemberType.EnsureClassHasMainMember(typeClassName);
				this.CompilationInfo.AssertErrors();
			}

			return result;
		}

		/// <summary>
		/// Exposes the remotable compilation info through the IAssemblyCompiler&lt;TUnit&gt;
		/// interface as IAssemblyCompilationInfo.
		/// </summary>
		IAssemblyCompilationInfo IAssemblyCompiler<TUnit>.CompilationInfo
		{
			get { return this.CompilationInfo; }
		}

		protected abstract bool compile(AssemblyCompilationType compilationType);

		protected bool Compile(AssemblyCompilationType compilationType, CompileAction action)
		{
			// The units are checked for compilability before the provider or options are built.
			this.Parameters.GetUnits().AssertCanBeCompiled();

			AssemblyCompilationType compType = this.Parameters.GetCompilationType(compilationType);

			CodeDomProvider provider = ReflectionHelper.GetCodeProvider();
			CompilerParameters options = this.Parameters.GetCompilerParameters(compType);
			CompilerResults results = action(provider, options);
			// HasErrors reads this freshly stored info, so the return value reflects only this
			// compile.
			this.CompilationInfo = results.ToAssemblyCompilationInfoMarshalByRef();

			return !this.HasErrors;
		}

		protected bool CompileFromSources(AssemblyCompilationType compilationType, params string[] sources)
		{
			return this.Compile(
				compilationType,
				(provider, options) => provider.CompileAssemblyFromSource(options, sources));
		}

		protected bool CompileFromFile(AssemblyCompilationType compilationType, params string[] fileNames)
		{
			// Every path is checked before compiling, so one missing file throws
			// FileNotFoundException and the provider is never called.
			foreach (string fileName in fileNames)
				if (!File.Exists(fileName))
					throw new FileNotFoundException("File \"" + fileName + "\" was not found!", fileName);

			return this.Compile(
				compilationType,
				(provider, options) => provider.CompileAssemblyFromFile(options, fileNames));
		}

		protected bool CompileFromDom(AssemblyCompilationType compilationType, params CodeCompileUnit[] units)
		{
			return this.Compile(
				compilationType,
				(provider, options) => provider.CompileAssemblyFromDom(options, units));
		}

		/// <summary>
		/// Each unit is cast through object to T, so a stored unit that is not a T raises
		/// InvalidCastException; for example, TUnit object holding strings converts to T string.
		/// The units are taken out of Parameters while converting, and the finally block adds them
		/// back in their original order even when a cast fails.
		/// </summary>
		protected T[] ConvertUnits<T>()
		{
			AssemblyCompilerParameters<TUnit> parameters = this.Parameters;
			TUnit[] units = null, resolvedUnits = null;
			units = resolvedUnits = parameters.GetUnits();
			parameters.Units.Clear();

			try
			{
				T[] convertedUnits = new T[resolvedUnits.Length];

				for (int i = 0; i < resolvedUnits.Length; i++)
					convertedUnits[i] = (T)(object)resolvedUnits[i];

				return convertedUnits;
			}

			finally
			{
				foreach (TUnit unit in units)
					parameters.Units.Add(unit);
			}
		}
	}
}
