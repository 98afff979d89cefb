using System;
using System.Diagnostics.Contracts;

namespace Ralsavel.Core.Compilers
{
	public class AssemblyFileCompiler<TUnit>
		: AssemblyAppDomainCompiler<TUnit, FileCompilerMarshalByRef<TUnit>>
	{
		/// <summary>
		/// Инициализирует новый экземпляр класса <see cref="Ralsavel.Core.Compilers.AssemblyFileCompiler&lt;TUnit&gt;"/>.
		/// </summary>
		/// <param name="name">Имя компилятора.</param>
		/// <param name="appDomain">Домен приложения, в котором происходит компиляция.</param>
		/// <param name="filenames">Файлы с исходным кодом компилируемой сборки.</param>
		public AssemblyFileCompiler(string name, AppDomain appDomain, params TUnit[] filenames) : base(name, appDomain, filenames) {}

		/// <summary>
		/// Инициализирует новый экземпляр класса <see cref="Ralsavel.Core.Compilers.AssemblyFileCompiler&lt;TUnit&gt;"/>.
		/// </summary>
		/// <param name="name">Имя компилятора.</param>
		public AssemblyFileCompiler(string name) : base(name) {}

		public void AddFiles(params TUnit[] filenames)
		{
			foreach (TUnit filename in filenames)
				this.Parameters.Units.Add(filename);
		}
	}

	/// <summary>
	/// Предоставляет функции компиляции сборок .NET из файлов с исходным кодом.
	/// </summary>
	public sealed class AssemblyFileCompiler : AssemblyFileCompiler<object>
	{
		/// <summary>
		/// Инициализирует новый экземпляр класса <see cref="Ralsavel.Core.Compilers.AssemblyFileCompiler"/>.
		/// </summary>
		/// <param name="name">Имя компилятора.</param>
		/// <param name="appDomain">Домен приложения, в котором происходит компиляция.</param>
		/// <param name="filenames">Файлы с исходным кодом компилируемой сборки.</param>
		public AssemblyFileCompiler(string name, AppDomain appDomain, params string[] filenames) : base(name, appDomain, (object[])filenames) {}

		/// <summary>
		/// Инициализирует новый экземпляр класса <see cref="Ralsavel.Core.Compilers.AssemblyFileCompiler"/>.
		/// </summary>
		/// <param name="name">Имя компилятора.</param>
		public AssemblyFileCompiler(string name) : base(name) {}
	}
}
