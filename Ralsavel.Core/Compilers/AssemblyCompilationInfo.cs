using System.CodeDom.Compiler;
using System.Collections.Specialized;

namespace Ralsavel.Core.Compilers
{
	/// <summary>
	/// Local copy of the remote compiler's last compilation state, so reading it does not need a
	/// cross-domain call for each property.
	/// </summary>
	public sealed class AssemblyCompilationInfo<TUnit> : IAssemblyCompilationInfo
	{

		/// <summary>
		/// Возвращает компилятор сборки, вызвавший последнюю компиляцию данного экземпляра <see cref="Ralsavel.Core.Compilers.AssemblyCompilationInfo&lt;TUnit&gt;"/>.
		/// </summary>
		public IAssemblyCompilerMarshalByRef<TUnit> Compiler { get; private set; }

		/// <summary>
		/// Указывает, есть ли ошибки у данной сборки.
		/// </summary>
		public bool HasErrors { get; private set; }

		/// <summary>
		/// Указывает, скомпилирована ли сборка у данного экземпляра <see cref="Ralsavel.Core.Compilers.AssemblyCompilationInfo&lt;TUnit&gt;"/>.
		/// </summary>
		public bool IsCompiled { get; private set; }

		/// <summary>
		/// Указывает ошибки последней компиляции сборки.
		/// </summary>
		public CompilerErrorCollection Errors { get; private set; }

		/// <summary>
		/// Указывает стандартный вывод последней компиляции сборки.
		/// </summary>
		public StringCollection Output { get; private set; }

		/// <summary>
		/// Указывает путь к домашнему каталогу сборки.
		/// </summary>
		public string OutputPath { get; private set; }

		/// <summary>
		/// Инициализирует новый экземпляр класса <see cref="Ralsavel.Core.Compilers.AssemblyCompilationInfo&lt;TUnit&gt;"/>.
		/// </summary>
		public AssemblyCompilationInfo(IAssemblyCompilerMarshalByRef<TUnit> compiler)
		{
			Compiler = compiler;
			// Takes the current state right away, so a fresh instance already reflects a compiler
			// that has compiled before.
			Update();
		}

		/// <summary>
		/// Обновляет текущие данные класса согласно новым (если таковые имеются).
		/// </summary>
		public void Update()
		{

			IAssemblyCompilationInfo info = Compiler.CompilationInfo;

			IsCompiled = info.IsCompiled;

			// When nothing is compiled, Errors, Output, OutputPath and HasErrors keep their
			// previous values, which are null or false on a new instance.
			if (IsCompiled)
			{

				// Errors and Output are copied into new collections so later changes on the remote
				// compiler do not show here.
				Errors = new CompilerErrorCollection(info.Errors);
				HasErrors = Errors.HasErrors;
				Output = new StringCollection();
				StringCollection infoOutput = info.Output;
				foreach (string line in infoOutput)
				{
					Output.Add(line);
				}
				OutputPath = info.OutputPath;

			}

		}

	}

}
