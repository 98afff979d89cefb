using System;
using System.Collections.Generic;
using System.Security.Policy;

namespace Ralsavel.Core.Compilers
{
	/// <summary>
	/// Предоставляет функции компиляции сборок .NET в тех или иных доменах приложений и исполнения методов из них.
	/// </summary>
	public class AssemblyAppDomainCompiler<TUnit, TCompiler> : IAssemblyAppDomainCompiler<TUnit>
		where TCompiler : class, IAssemblyCompilerMarshalByRef<TUnit>
	{

		/// <summary>
		/// Runs inside the target application domain through AppDomain.DoCallBack; as a
		/// MarshalByRefObject it stays in the calling domain and is reached by proxy, so Result set
		/// there is visible to the caller afterwards.
		/// </summary>
		private sealed class doCallBackClass : MarshalByRefObject
		{

			public readonly TCompiler Compiler;
			public readonly AssemblyCompilerInvokeParameters Parameters;
			public readonly AssemblyCompilerAction<TUnit> Action;

			public AssemblyCompilerInvokeResult Result { get; private set; }

			public doCallBackClass(TCompiler compiler, AssemblyCompilerAction<TUnit> action, AssemblyCompilerInvokeParameters parameters)
			{
				Compiler = compiler;
				Parameters = parameters;
				Action = action;
			}

			public void CallBack()
			{
				// Result keeps whatever Compiler.Invoke returns; it is read by the caller only
				// after DoCallBack returns.
				Result = Compiler.Invoke(Action, Parameters);
			}

		}

		/// <summary>
		/// Компилятор сборки. Экземпляр типа TCompiler в области видимости данного домена приложения. Если не определен, равен null.
		/// </summary>
		protected TCompiler Compiler { get; private set; }

		/// <summary>
		/// Параметры компиляции сборки. Использовать, прежде всего, для добавления исходных кодов компилируемой сборки.
		/// </summary>
		public AssemblyCompilerParameters<TUnit> Parameters { get; private set; }

		/// <summary>
		/// Тип последней компиляции текущего экземпляра <see cref="Ralsavel.Core.Compilers.AssemblyAppDomainCompiler&lt;TUnit, TCompiler&gt;"/>.
		/// </summary>
		public AssemblyCompilationType CompilationType { get; private set; }

		/// <summary>
		/// Информация о последней компиляции данного <see cref="Ralsavel.Core.Compilers.AssemblyAppDomainCompiler&lt;TUnit, TCompiler&gt;"/>.
		/// </summary>
		public AssemblyCompilationInfo<TUnit> CompilationInfo { get; private set; }

		/// <summary>
		/// Экземпляр домена приложения, в котором находится компилятор.
		/// </summary>
		public AppDomain AppDomain { get; private set; }

		/// <summary>
		/// Имя компилятора сборки.
		/// </summary>
		public string Name { get; private set; }

		/// <summary>
		/// Инициализирует новый экземпляр класса <see cref="Ralsavel.Core.Compilers.AssemblyAppDomainCompiler&lt;TUnit, TCompiler&gt;"/>.
		/// </summary>
		/// <param name="name">Имя компилятора.</param>
		/// <param name="appDomain">Домен приложения, в котором происходит компиляция.</param>
		/// <param name="units">Исходные блоки компилируемого класса.</param>
		public AssemblyAppDomainCompiler(string name, AppDomain appDomain, params TUnit[] units)
		{

			if (name == null)
			{
				throw new ArgumentNullException("name");
			}

			Name = name;

			Parameters = new AssemblyCompilerParameters<TUnit>();
			// System.dll is always referenced, so units compiled by every instance can use the
			// base types without adding it themselves.
			Parameters.ReferencedAssemblies.Add("System.dll");

			// SetAppDomain runs before the units are added; with a null domain Compiler and
			// CompilationInfo stay null, and Compile then returns false.
			SetAppDomain(appDomain);
			// AddRange throws when units is null; the single-name constructor passes an empty
			// array for this reason.
			Parameters.Units.AddRange(units);

		}

		/// <summary>
		/// Инициализирует новый экземпляр класса <see cref="Ralsavel.Core.Compilers.AssemblyAppDomainCompiler&lt;TUnit, TCompiler&gt;"/>.
		/// </summary>
		/// <param name="name">Имя компилятора.</param>
		public AssemblyAppDomainCompiler(string name) : this(name, null, new TUnit[0]) {}

		/// <summary>
		/// Задает новый домен приложения <see cref="Ralsavel.Core.Compilers.AssemblyAppDomainCompiler&lt;TUnit, TCompiler&gt;.AppDomain"/> с установкой необходимых параметров по умолчанию.
		/// Для null компилятор лишается возможности вызывать методы компилируемых сборок.
		/// </summary>
		public void SetAppDomain(AppDomain appDomain)
		{

			// Passing the current domain again does nothing, so the existing compiler instance and
			// its compilation info are kept.
			if (AppDomain != appDomain)
			{

				// Changing the domain drops the previous compilation, so the recorded type goes
				// back to Default.
				CompilationType = AssemblyCompilationType.Default;
				AppDomain = appDomain;

				if (AppDomain != null)
				{

					Type type = typeof(TCompiler);

					// TCompiler is created inside the target domain by assembly and type name; the
					// unwrapped value is a proxy, and the type must be loadable in that domain.
					Compiler = (TCompiler)AppDomain.CreateInstanceAndUnwrap(type.Assembly.FullName, type.FullName);
					// CompilationInfo is tied to the new compiler instance and reads its state at
					// once.
					CompilationInfo = new AssemblyCompilationInfo<TUnit>(Compiler);

				}
				else
				{

					Compiler = null;
					CompilationInfo = null;

				}

			}

		}

		/// <summary>
		/// Добавляет имена ссылочных сборок, которые будут использоваться при компиляции данного класса.
		/// </summary>
		/// <param name="references">Имена ссылочных сборок для добавления.</param>
		public void AddReferencedAssemblies(params string[] references)
		{

			Parameters.ReferencedAssemblies.AddRange(references);

		}

		/// <summary>
		/// Компилирует сборку, определенную параметрами компилятора <see cref="Ralsavel.Core.Compilers.AssemblyAppDomainCompiler&lt;TUnit, TCompiler&gt;.Parameters"/> в текущем домене приложения <see cref="Ralsavel.Core.Compilers.AssemblyAppDomainCompiler&lt;TUnit, TCompiler&gt;.AppDomain"/>.
		/// </summary>
		/// <param name="compilationType">Тип компиляции данной сборки.</param>
		/// <param name="compileOnlyNew">Укажите true, если нужно компилировать только новые исходные блоки, false - иначе.</param>
		public bool Compile(AssemblyCompilationType compilationType = AssemblyCompilationType.Default, bool compileOnlyNew = false)
		{

			// Without a domain there is nothing to compile in, so this reports failure instead of
			// throwing, unlike Execute.
			if (Compiler == null)
			{
				return false;
			}

			bool result;

			// Local parameters are copied to the remote compiler before every compile, so units
			// added since the last compile are included.
			Compiler.Parameters.Setup(Parameters);
			result = Compiler.Compile(compilationType, compileOnlyNew);
			// CompilationType and CompilationInfo are refreshed from the remote compiler only
			// after Compile returns.
			CompilationType = Compiler.CompilationType;
			CompilationInfo.Update();

			return result;

		}

		/// <summary>
		/// Выполняет метод Execute() из скомпилиронного экземпляра компилятора, расположенного в <see cref="Ralsavel.Core.Compilers.AssemblyAppDomainCompiler&lt;TUnit, TCompiler&gt;.AppDomain"/>.
		/// </summary>
		/// <param name="parameters">Параметры, передаваемые в метод Execute() экземпляра компилятора.</param>
		/// <returns>Результат работы метода Execute() из скомпилированного экземпляра компилятора.</returns>
		public object Execute(params object[] parameters)
		{

			if (Compiler == null)
			{
				throw new RalsavelCoreException("CompilerNotSetInExecuteMethod");
			}

			return Compiler.Execute(parameters);

		}

		/// <summary>
		/// Выполняет метод Execute() без параметров из скомпилиронного экземпляра компилятора.
		/// </summary>
		/// <returns>Результат работы метода Execute() из скомпилированного экземпляра компилятора.</returns>
		public object Execute()
		{

			if (Compiler == null)
			{
				throw new RalsavelCoreException("CompilerNotSetInExecuteMethod");
			}

			return Compiler.Execute();

		}

		IAssemblyCompilationInfo IAssemblyCompiler<TUnit>.CompilationInfo
		{
			get
			{
				return CompilationInfo;
			}
		}

		/// <summary>
		/// Compiler and AppDomain are not checked here, unlike Compile and Execute; a null
		/// AppDomain makes the DoCallBack call throw.
		/// </summary>
		public AssemblyCompilerInvokeResult Invoke(AssemblyCompilerAction<TUnit> action, AssemblyCompilerInvokeParameters parameters = null)
		{

			doCallBackClass doCallBack = new doCallBackClass(Compiler, action, parameters);
			AppDomain.DoCallBack(doCallBack.CallBack);

			// With CopyResultsToAppDomain set, the result is cloned so the caller gets its own
			// copy rather than the object produced by the callback; with null parameters the
			// result is returned as it is.
			AssemblyCompilerInvokeResult result = doCallBack.Parameters != null && doCallBack.Parameters.CopyResultsToAppDomain
					? AssemblyCompilerInvokeResult.CreateResultClone(doCallBack.Result)
					: doCallBack.Result;

			return result;

		}

		/// <summary>
		/// Возвращает текстовое предствление компилятора, состоящее из имени и текстового представления его домена приложения <see cref="Ralsavel.Core.Compilers.AssemblyAppDomainCompiler&lt;TUnit, TCompiler&gt;.AppDomain"/>.
		/// </summary>
		/// <returns>Текстовое представление компилятора.</returns>
		public override string ToString()
		{
			// When no domain is set, only the name is returned.
			return AppDomain != null ? string.Format("{0} ({1})", Name, AppDomain.FriendlyName) : Name;
		}

	}

}
