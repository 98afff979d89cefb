using System;
using System.Collections.Generic;

namespace Ralsavel.Core.Compilers
{
	/// <summary>
	/// Compiles units of type TUnit through SourceCompilerMarshalByRef, which is created in the
	/// compiler's domain.
	/// </summary>
	public class AssemblySourceCompiler<TUnit> : AssemblyAppDomainCompiler<TUnit, SourceCompilerMarshalByRef<TUnit>>
	{

		/// <summary>
		/// Инициализирует новый экземпляр класса <see cref="Ralsavel.Core.Compilers.AssemblySourceCompiler&lt;TUnit&gt;"/>.
		/// </summary>
		/// <param name="name">Имя компилятора.</param>
		/// <param name="appDomain">Домен приложения, в котором происходит компиляция.</param>
		/// <param name="sources">Исходные блоки компилируемого класса.</param>
		public AssemblySourceCompiler(string name, AppDomain appDomain, params TUnit[] sources) : base(name, appDomain, sources) {}

		/// <summary>
		/// Инициализирует новый экземпляр класса <see cref="Ralsavel.Core.Compilers.AssemblySourceCompiler&lt;TUnit&gt;"/>.
		/// </summary>
		/// <param name="name">Имя компилятора.</param>
		public AssemblySourceCompiler(string name) : base(name) {}

		/// <summary>
		/// Добавляет исходники, которые будут компилироваться при компиляции данного класса.
		/// </summary>
		/// <param name="sources">Исходники для добавления.</param>
		public void AddSources(params TUnit[] sources)
		{

			// A null array makes AddRange throw; the units are only copied to the remote compiler
			// on the next Compile.
			Parameters.Units.AddRange(sources);

		}

	}

	/// <summary>
	/// Предоставляет функции компиляции сборок .NET из исходных блоков (как C#, так и других .NET языков).
	/// </summary>
	public sealed class AssemblySourceCompiler : AssemblySourceCompiler<object>
	{

		/// <summary>
		/// Инициализирует новый экземпляр класса <see cref="Ralsavel.Core.Compilers.AssemblySourceCompiler"/>.
		/// </summary>
		/// <param name="name">Имя компилятора.</param>
		/// <param name="appDomain">Домен приложения, в котором происходит компиляция.</param>
		/// <param name="sources">Исходники компилируемого класса.</param>
		public AssemblySourceCompiler(string name, AppDomain appDomain, params string[] sources) : base(name, appDomain, (object[])sources) {}

		/// <summary>
		/// Инициализирует новый экземпляр класса <see cref="Ralsavel.Core.Compilers.AssemblySourceCompiler"/>.
		/// </summary>
		/// <param name="name">Имя компилятора.</param>
		public AssemblySourceCompiler(string name) : base(name) {}

	}

}
