using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Security;
using System.Security.Permissions;

namespace Ralsavel.Core.Compilers
{
	/// <summary>
	/// Представляет объект, выполняющий компиляцию одной или нескольких сбок в сборку с привилегиями
	/// безопасности полного доступа. Позволяет взаимодействовать с объектами из других доменов приложения.
	/// </summary>
	/// <typeparam name="TUnit">Тип элемента, компилируемого в сбоку.</typeparam>
	[PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
	[PermissionSet(SecurityAction.InheritanceDemand, Name = "FullTrust")]
	public abstract class AssemblyCompilerMarshalByRef<TUnit> : MarshalByRefObject, IAssemblyCompilerMarshalByRef<TUnit>, IAssemblyCompiler<TUnit>
	{
		/// <summary>
		/// Экземпляр делегата, выполняющий определённые действия в ходе построения сборки.
		/// </summary>
		/// <param name="provider">Объект, являющийся методом создания сборок из исходного кода.</param>
		/// <param name="options">Параметры компиляции.</param>
		/// <returns></returns>
		protected delegate CompilerResults CompileAction(CodeDomProvider provider, CompilerParameters options);

		/// <summary>
		/// Компилирует сборку.
		/// </summary>
		/// <param name="compilationType">Тип результирующей сборки.</param>
		/// <returns>Если компиляция прошла успешно, возвращается <see langword="true"/>. В противном случае возвращается <see langword="false"/>.</returns>
		protected abstract bool compile(AssemblyCompilationType compilationType);

		/// <summary>
		/// Компилирует сборку.
		/// </summary>
		/// <param name="compilationType">Тип результирующей сборки.</param>
		/// <param name="action">Метод, выполняемый во время компиляции.</param>
		/// <returns>Если компиляция прошла успешно, возвращается <see langword="true"/>. В противном случае возвращается <see langword="false"/>.</returns>
		/// <exception cref="ArgumentNullException"><paramref name="action"/> является пустой ссылкой.</exception>
		protected bool Compile(AssemblyCompilationType compilationType, CompileAction action)
		{
			AssemblyCompilationType cType;
			CompilerResults results;

			// The provider is disposed when the block ends, but the results stay usable after
			// that.
			using (CodeDomProvider provider = CodeDomProvider.CreateProvider("CSharp"))
			{
				// Parameters resolve the requested type; if it is still Default, nothing is
				// compiled and the previous results and type are kept.
				cType = Parameters.GetCompilationType(compilationType);

				if (cType == AssemblyCompilationType.Default)
					return false;

				CompilerParameters options = Parameters.GetCompilerParameters(cType);
				// Provider and options are passed to the action, so one path serves source, file
				// and CodeDOM compilation.
				results = action(provider, options);
			}

			// Results are wrapped before the type is stored, so HasErrors reads the new
			// compilation.
			this.CompilationInfo = new AssemblyCompilationInfoMarshalByRef(results);
			this.CompilationType = cType;

			// Success means the results were compiled and contain no errors, not only that the
			// compiler ran.
			return !this.HasErrors;
		}

		/// <summary>
		/// Компилирует сборку с помощью исходного кода, вводимого в переменных.
		/// </summary>
		/// <param name="compilationType">Тип результирующей сборки.</param>
		/// <param name="sources">Массив исходного кода.</param>
		/// <returns>Если компиляция прошла успешно, возвращается <see langword="true"/>. В противном случае возвращается <see langword="false"/>.</returns>
		/// <exception cref="ArgumentNullException"><paramref name="sources"/> является пустой ссылкой.</exception>
		protected bool CompileFromSources(AssemblyCompilationType compilationType, params string[] sources)
		{
			return this.Compile(compilationType, (provider, options) => provider.CompileAssemblyFromSource(options, sources));
		}

		/// <summary>
		/// Компилирует сборку с помощью исходного кода, полученного из указанного массива файлов.
		/// </summary>
		/// <param name="compilationType">Тип результирующей сборки.</param>
		/// <param name="fileNames">Массив имён файлов с исходным кодом.</param>
		/// <returns>Если компиляция прошла успешно, возвращается <see langword="true"/>. В противном случае возвращается <see langword="false"/>.</returns>
		/// <exception cref="ArgumentNullException"><paramref name="fileNames"/> является пустой ссылкой.</exception>
		protected bool CompileFromFile(AssemblyCompilationType compilationType, params string[] fileNames)
		{
			return this.Compile(compilationType, (provider, options) => provider.CompileAssemblyFromFile(options, fileNames));
		}

		/// <summary>
		/// Компилирует сборку, полученную из представления CodeDOM.
		/// </summary>
		/// <param name="compilationType">Тип результирующей сборки.</param>
		/// <param name="units">Массив компилируемых блоков в сборку.</param>
		/// <returns>Если компиляция прошла успешно, возвращается <see langword="true"/>. В противном случае возвращается <see langword="false"/>.</returns>
		/// <exception cref="ArgumentNullException"><paramref name="units"/> является пустой ссылкой.</exception>
		protected bool CompileFromDom(AssemblyCompilationType compilationType, params CodeCompileUnit[] units)
		{
			return this.Compile(compilationType, (provider, options) => provider.CompileAssemblyFromDom(options, units));
		}

		/// <summary>
		/// Возвращает массив, в котором каждый элемент из свойства <see cref="Parameters"/>
		/// приведён к указанному типу.
		/// </summary>
		/// <typeparam name="T">Тип, к которому приводится каждый элемент.</typeparam>
		/// <returns></returns>
		protected T[] ConvertUnits<T>()
		{
			// Each unit is cast directly to T; a unit of another type makes the cast throw
			// InvalidCastException.
			var units = this.Parameters.Units;
			int length = units.Count;

			T[] convertedUnits = new T[length];

			for (int i = 0; i < length; i++)
			{
				object instance = units[i];
				convertedUnits[i] = (T)instance;
			}

			return convertedUnits;
		}

		/// <summary>
		/// Получает значение, указывающее на тип создаваемой сборки.
		/// </summary>
		public AssemblyCompilationType CompilationType { get; private set; }

		/// <summary>
		/// Получает параметры компиляции сборки.
		/// </summary>
		public AssemblyCompilerParameters<TUnit> Parameters { get; private set; }

		/// <summary>
		/// Получает информацию о результатах компиляции.
		/// </summary>
		public AssemblyCompilationInfoMarshalByRef CompilationInfo { get; private set; }

		/// <summary>
		/// Получает значение, указывающее, содержит ли компилируемый код ошибки.
		/// </summary>
		public bool HasErrors
		{
			get
			{
				// Before any compilation, CompilationInfo is built from null results, which counts
				// as having errors here.
				if (!this.CompilationInfo.IsCompiled)
					return true;

				return this.CompilationInfo.Errors.HasErrors;
			}
		}

		/// <summary>
		/// Инициализирует новый экземпляр класса.
		/// </summary>
		protected AssemblyCompilerMarshalByRef()
		{
			this.CompilationType = AssemblyCompilationType.Default;
			this.Parameters = new AssemblyCompilerParameters<TUnit>();
			// A placeholder with no results so that HasErrors and Compile can be called before the
			// first build.
			this.CompilationInfo = new AssemblyCompilationInfoMarshalByRef(null);
		}

		/// <summary>
		/// Компилирует сборку.
		/// </summary>
		/// <param name="compilationType">Тип результирующей сборки.</param>
		/// <param name="compileOnlyNew">Значение, указывающее, нужно ли пересобирать блоки, если была сделана попытка перекомпиляции блоков с не изменившимся состоянием.</param>
		/// <returns>Если компиляция прошла успешно, возвращается <see langword="true"/>. В противном случае возвращается <see langword="false"/>.</returns>
		public bool Compile(AssemblyCompilationType compilationType = AssemblyCompilationType.Default, bool compileOnlyNew = false)
		{
			// With compileOnlyNew, a prior successful compilation is kept and nothing is rebuilt.
			if (compileOnlyNew && !this.HasErrors)
				return true;

			return this.compile(compilationType);
		}

		/// <summary>
		/// Выполняет точку входа полученной сборки. Это возможно только тогда, когда свойство <see cref="CompilationType"/> равно
		/// значению <see cref="AssemblyCompilationType.Executable"/>.
		/// </summary>
		/// <param name="parameters">Аргументы для передачи точке входа сборки.</param>
		/// <returns>Результат выполнения, который может и отсутствовать, если точка входа сборки ничего не возвращает.
		/// Если не удалось выполнить точку входа сборки, то также возвращается пустое значение.</returns>
		public object Execute(params object[] parameters)
		{
			// Execution is skipped after a failed or missing compilation, returning null like a
			// void entry point does.
			if (this.HasErrors)
				return null;

			switch (this.CompilationType)
			{
				case AssemblyCompilationType.Executable:
					{
						// Static entry point, so the target is null; exceptions thrown by it
						// propagate to the caller.
						return this.CompilationInfo.Results.CompiledAssembly.EntryPoint.Invoke(null, parameters);
					}
			}

			return null;
		}

		/// <summary>
		/// Выполняет точку входа полученной сборки без параметров. Это возможно только тогда, когда свойство <see cref="CompilationType"/> равно
		/// значению <see cref="AssemblyCompilationType.Executable"/>.
		/// </summary>
		/// <returns>Результат выполнения, который может и отсутствовать, если точка входа сборки ничего не возвращает.
		/// Если не удалось выполнить точку входа сборки, то также возвращается пустое значение.</returns>
		public object Execute()
		{
			// An empty array, not null, is passed so the params overload gets a real argument
			// list.
			return this.Execute(new object[] { });
		}

		/// <summary>
		/// Выполняет указанное действие над сборкой. Действие выполняется в текущем домене приложений.
		/// </summary>
		/// <param name="action">Метод, определяющий действие для выполнения.</param>
		/// <param name="parameters">Параметры для передачи в <see cref="AssemblyCompilerActionData{TUnit}"/>.
		/// Если значение этого параметра <see langword="null"/>, то передаётся пустой экземпляр класса <see cref="AssemblyCompilerInvokeParameters"/>.</param>
		/// <returns>Результат, возвращаемый вызванным методом.</returns>
		/// <exception cref="ArgumentNullException"><paramref name="action"/> является пустой ссылкой.</exception>
		public AssemblyCompilerInvokeResult Invoke(AssemblyCompilerAction<TUnit> action, AssemblyCompilerInvokeParameters parameters = null)
		{
			// Null becomes empty parameters; CopyToExecutingAppDomain copies them into this domain
			// before the action gets them.
			var invokeParameters = parameters == null ? new AssemblyCompilerInvokeParameters() : parameters.CopyToExecutingAppDomain ? new AssemblyCompilerInvokeParameters(parameters) : parameters;
			// The compiled assembly is read before the try block, so a failure here is not turned
			// into an exception result.
			var actionParameters = new AssemblyCompilerActionData<TUnit>(this, invokeParameters, this.CompilationInfo.Results.CompiledAssembly);

			object actionResult = null;

			try
			{
				// Вызываем метод, задающий действие с учётом данных об этой сборке.
				actionResult = action(actionParameters);
			}
			catch (Exception exception)
			{
				// Any exception from the action is returned as a result instead of being thrown,
				// so it can cross the domain boundary as data.
				return AssemblyCompilerInvokeResult.CreateExceptionResult(exception);
			}

			return AssemblyCompilerInvokeResult.CreateSuccessfullResult(actionResult);
		}

		IAssemblyCompilationInfo IAssemblyCompiler<TUnit>.CompilationInfo
		{
			get
			{
				return this.CompilationInfo;
			}
		}
	}
}
